using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Controls;
using AIM_Controller.Controls.ActiveConnections;
using AIM_Controller.Forms;
using AIMAPI.Classes.Data;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The Active Connections, Models and Export CSV windows.</summary>
    public class WindowsTests
    {
        /// <summary>Clicks an item of the main window's Tools menu.</summary>

        private static string[] Shown(frmActiveConnections form)
        {
            return Ui.Get<Panel>(form, "pnlActiveChannels").Controls.Cast<Control>()
                .SelectMany(p => p.Controls.OfType<DeviceControl>()).Select(d => d.Type + ":" + d.DeviceName).ToArray();
        }

        [Fact]
        public void ActiveConnectionsShowsEachLinkRefreshesFiltersAndSavesAnImage()
        {
            string path = Ui.NewFile(".bmp");
            using (frmMain main = Ui.Connected())
            {
                main.Api.ConnectChannel("1", "21", ConnectionMode.View);
                string[] before = null, after = null, filtered = null;
                Ui.OnForm<frmActiveConnections>(form =>
                {
                    before = Shown(form);
                    main.Api.ConnectChannel("3", "22", ConnectionMode.View);
                    Ui.Get<Button>(form, "btnClear").PerformClick();
                    after = Shown(form);
                    Ui.Get<ComboBox>(form, "cboFilter").SelectedItem = AIM_Controller.Classes.ActiveConnections.FilterType.Name;
                    TextBox value = Ui.Get<TextBox>(form, "txtFilterValue");
                    value.Text = "office";
                    Ui.Call(form, "TxtFilterValueKeyDown", value, new KeyEventArgs(Keys.Return));
                    filtered = Shown(form);
                    Ui.OnFileDialog(path, 1);
                    Ui.Get<Button>(form, "btnSave").PerformClick();
                    form.Close();
                });
                Ui.MainMenu(main, "&Tools", "&Active Connections...");
                Assert.Contains("RX:Studio-RX1", before);
                Assert.Contains("TX:Server-TX1", before);
                Assert.DoesNotContain("RX:Office-RX3", before);
                Assert.Contains("RX:Office-RX3", after);
                Assert.Contains("Channel:Media", filtered);
                Assert.DoesNotContain("RX:Studio-RX1", filtered);
                // in the format of the filter chosen, Bmp; the device boxes are in the image, not only the lines between them
                Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 2));
                using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(path))
                    Assert.Contains(Enumerable.Range(0, image.Width).Select(x => image.GetPixel(x, 20).ToArgb()), argb => argb == System.Drawing.Color.FromArgb(209, 255, 186).ToArgb());
                File.Delete(path);
            }
        }

        [Fact]
        public void ModelsCountsEachModelWithATotalAndExportsThemAsCsv()
        {
            string path = Ui.NewFile(".csv");
            using (frmMain main = Ui.Connected())
            {
                string[] rows = null;
                Ui.OnForm<frmModels>(form =>
                {
                    rows = Ui.Get<ListView>(form, "listView").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                    Ui.OnFileDialog(path);
                    Ui.Get<Button>(form, "btnSave").PerformClick();
                    form.Close();
                });
                Ui.MainMenu(main, "&Tools", "&Models...");
                Assert.Equal(new[] { "ALIF1002T=1", "ALIF2000R=4", "ALIF2000T=1", "ALIF2002T=1", "Total=7" }, rows);
                Assert.Equal(new[] { "\"Model\",\"Count\"", "\"ALIF1002T\",\"1\"" }, File.ReadAllLines(path).Take(2));
                File.Delete(path);
            }
        }

        [Fact]
        public void ExportCsvWritesTheChosenFieldsOfEachObjectOfTheChosenType()
        {
            string path = Ui.NewFile(".csv");
            using (frmMain main = Ui.Connected())
            {
                Ui.OnForm<frmExportCSV>(form =>
                {
                    Ui.Get<ComboBox>(form, "cbxItemType").SelectedIndex = (int)frmExportCSV.ItemType.Channels;
                    AIM_Controller.Controls.ListControl fields = Ui.Get<AIM_Controller.Controls.ListControl>(form, "listControl");
                    ListBox available = Ui.Get<ListBox>(fields, "lbDisplayed");
                    foreach (string field in new[] { "Id", "Name" })
                    {
                        available.SelectedItems.Clear();
                        available.SelectedItem = field;
                        Ui.Get<Button>(fields, "btnRight").PerformClick();
                    }
                    Button up = Ui.Get<Button>(fields, "btnUp");
                    Assert.True(up.Right <= fields.Width, "the up button lies past the field lists' edge");
                    Ui.Get<ListBox>(fields, "lbSelected").SelectedItem = "Name";
                    up.PerformClick();
                    Ui.OnFileDialog(path);
                    Ui.Get<Button>(form, "btnExport").PerformClick();
                    form.Close();
                });
                Ui.MainMenu(main, "&Tools", "&Export CSV...");
                string[] lines = File.ReadAllLines(path);
                File.Delete(path);
                Assert.Null(Ui.Failure);
                Assert.Equal("\"Name\",\"Id\"", lines[0]);
                Assert.Equal(new[] { "\"Render\",\"21\"", "\"Media\",\"22\"", "\"Archive\",\"23\"", "\"Render Feed\",\"24\"", "\"Media Feed\",\"25\"" }, lines.Skip(1));
            }
        }
    }
}
