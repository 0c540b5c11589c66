using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Controls;
using AIM_Controller.Controls.TaskList;
using AIM_Controller.Forms;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The Button Panel window: tiles that run task lists.</summary>
    public class ButtonPanelTests
    {
        /// <summary>Adds a task through the tile's task list and frmTestEdit.</summary>
        private static void AddTask(ManageTaskList tasks, string action, string item, string channel = null)
        {
            Ui.OnForm<frmTestEdit>(form =>
            {
                TaskControl task = Ui.Get<TaskControl>(form, "tcTestInfo");
                Ui.Pick(Ui.Get<ComboBox>(task, "actionComboBox"), action);
                if (item != null)
                    Ui.Pick(Ui.Get<ComboBox>(task, "itemComboBox"), item);
                if (channel != null)
                    Ui.Pick(Ui.Get<ComboBox>(task, "channelComboBox"), channel);
                Ui.Get<NumericUpDown>(task, "waitNumericUpDown").Value = 100;
                Ui.Get<Button>(form, "btnOK").PerformClick();
            });
            Ui.Get<Button>(tasks, "btnAdd").PerformClick();
        }

        /// <summary>Opens the Button Panel as the main window's menu does.</summary>
        private static frmButtonPanel Open(frmMain main, bool showMain = true)
        {
            RegistrySettings.ButtonPanelFile = string.Empty;
            if (showMain)
                main.Show();
            Ui.MainMenu(main, "&Tools", "&Button Panel...");
            return Application.OpenForms.OfType<frmButtonPanel>().Single();
        }

        private static ButtonPanelTile AddTile(frmButtonPanel panel, string name, bool withTasks)
        {
            Ui.OnForm<frmEditButtonPanelTile>(form =>
            {
                form.Name = name;
                form.BackgroundColor = Color.Orange;
                ManageTaskList tasks = Ui.Get<ManageTaskList>(form, "manageTaskList1");
                if (withTasks)
                {
                    AddTask(tasks, "Switch Channel", "Studio-RX1", "Render");
                    AddTask(tasks, "Wait", null);
                }
                Ui.Get<Button>(form, "buttonOk").PerformClick();
            });
            Ui.Get<ToolStripButton>(panel, "addButton").PerformClick();
            return Tiles(panel).Last();
        }

        private static ButtonPanelTile[] Tiles(frmButtonPanel panel)
        {
            return Ui.Get<FlowLayoutPanel>(panel, "tilePanel").Controls.OfType<ButtonPanelTile>().ToArray();
        }

        [Fact]
        public void ATileRunsItsTasksFromTheToolbarTheMenuAndADoubleClick()
        {
            using (frmMain main = Ui.Connected())
            using (frmButtonPanel panel = Open(main))
            {
                ButtonPanelTile tile = AddTile(panel, "Studio", true);
                Assert.Equal("Studio", tile.Name);
                Assert.Equal(new[] { "Connect Studio-RX1 to Render", "100 ms" }, tile.Tasks.Select(t => t.Description));

                Ui.Call(tile, "UserControl_SelectConfig", tile, EventArgs.Empty);
                Ui.Get<ToolStripButton>(panel, "runButton").PerformClick();
                Assert.True(Ui.WaitFor(() => Ui.Cell(Ui.Select(main.Receivers._lvlistview, "ID", "1"), "Linked To") == "Render"));

                foreach (Action run in new Action[] {
                    () => Ui.Get<ToolStripMenuItem>(tile, "m_Run").PerformClick(),
                    () => Ui.Call(tile, "UserControl_UnselectConfig", tile, EventArgs.Empty),
                    () => Ui.Call(tile, "ButtonPanelTile_DoubleClick", tile, EventArgs.Empty) })
                {
                    main.Api.DisconnectChannel("1");
                    run();
                    Assert.True(Ui.WaitFor(() => main.Api.Receivers.Single(r => r.Id == "1").ChannelName == "Render"));
                }
            }
        }

        [Fact]
        public void EditMoveAndDeleteTiles()
        {
            using (frmMain main = Ui.Connected())
            using (frmButtonPanel panel = Open(main))
            {
                ButtonPanelTile first = AddTile(panel, "First", true);
                ButtonPanelTile second = AddTile(panel, "Second", false);

                Color shown = Color.Empty;
                Ui.OnForm<frmEditButtonPanelTile>(form =>
                {
                    shown = form.BackgroundColor;
                    form.Name = "Renamed";
                    Ui.Get<Button>(form, "buttonOk").PerformClick();
                });
                // a click on the second tile, then on the first: the first is the one acted on
                Ui.Call(second, "ButtonPanelTile_Click", second, EventArgs.Empty);
                Ui.Call(first, "ButtonPanelTile_Click", first, EventArgs.Empty);
                Ui.Get<ToolStripButton>(panel, "editButton").PerformClick();
                Assert.Equal(Color.Orange.ToArgb(), shown.ToArgb());
                Assert.Equal("Renamed", first.Name);

                Ui.Get<ToolStripButton>(panel, "moveForwardButton").PerformClick();
                Assert.Equal(new[] { "Second", "Renamed" }, Tiles(panel).Select(t => t.Name));
                Ui.Get<ToolStripButton>(panel, "moveBackButton").PerformClick();
                Assert.Equal(new[] { "Renamed", "Second" }, Tiles(panel).Select(t => t.Name));

                Func<string> question = Ui.OnMessage(DialogResult.Yes);
                Ui.Get<ToolStripMenuItem>(first, "m_Delete").PerformClick();
                Assert.Equal("Are you sure you want to remove this button?", question());
                first.UnSelect();
                second.Select();
                Ui.Get<ToolStripMenuItem>(second, "m_Delete").PerformClick();
                Assert.Empty(Tiles(panel));
            }
        }

        [Fact]
        public void SaveThePanelClearItAndLoadItBack()
        {
            string path = Ui.NewFile(".cbl");
            using (frmMain main = Ui.Connected())
            using (frmButtonPanel panel = Open(main, false))
            {
                AddTile(panel, "Saved", true);
                Ui.OnFileDialog(path);
                Ui.Get<ToolStripButton>(panel, "exportButton").PerformClick();
                AddTile(panel, "Not saved", false);
                Ui.OnMessage(DialogResult.Yes);
                Ui.Get<ToolStripButton>(panel, "clearButton").PerformClick();
                Assert.Empty(Tiles(panel));

                AddTile(panel, "Replaced", false);
                // Yes, then a file that is not a panel: the error shows and the tiles stay
                string wrong = Ui.NewFile(".cbl");
                File.WriteAllText(wrong, "not a panel");
                string error = null;
                Ui.OnForm<Form>(box =>
                {
                    box.DialogResult = DialogResult.Yes;
                    Ui.OnFileDialog(wrong);
                }, box => box.GetType().Name == "MessageBoxForm");
                Ui.OnForm<Form>(box =>
                {
                    error = Ui.Get<string>(box, "msgbox_text");
                    box.DialogResult = DialogResult.OK;
                }, box => box.GetType().Name == "MessageBoxForm" && Ui.Get<string>(box, "msgbox_text").StartsWith("Import"));
                Ui.Get<ToolStripButton>(panel, "importButton").PerformClick();
                File.Delete(wrong);
                Assert.StartsWith("Import Configuration failed!", error);
                Assert.Equal("Replaced", Tiles(panel).Single().Name);

                // "Replace your current Button Panel?" Yes: the loaded tiles take the place of the others
                Ui.OnForm<Form>(box =>
                {
                    box.DialogResult = DialogResult.Yes;
                    Ui.OnFileDialog(path);
                }, box => box.GetType().Name == "MessageBoxForm");
                Ui.Get<ToolStripButton>(panel, "importButton").PerformClick();
                File.Delete(path);
                ButtonPanelTile tile = Tiles(panel).Single();
                Assert.Equal("Saved", tile.Name);
                Assert.Equal(2, tile.Tasks.Count);
                RegistrySettings.ButtonPanelFile = string.Empty;

                // a tile deleted from the loaded panel is a change: closing asks to save it
                tile.Select();
                Ui.OnMessage(DialogResult.Yes);
                Ui.Get<ToolStripMenuItem>(tile, "m_Delete").PerformClick();
                Func<string> save = Ui.OnMessage(DialogResult.No);
                panel.Close();
                Assert.Equal("Save your Button Panel configuration?", save());
            }
        }

        [Fact]
        public void BelowApiVersion7ATaskCannotRebootADevice()
        {
            using (frmMain main = Ui.Connected())
            using (frmButtonPanel panel = Open(main))
            {
                typeof(AIMAPI.API).GetProperty("APIVersion").SetValue(main.Api, "6");
                string[] actions = null;
                Ui.OnForm<frmEditButtonPanelTile>(form =>
                {
                    Ui.OnForm<frmTestEdit>(edit =>
                    {
                        actions = Ui.Get<ComboBox>(Ui.Get<TaskControl>(edit, "tcTestInfo"), "actionComboBox").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                        edit.Close();
                    });
                    Ui.Get<Button>(Ui.Get<ManageTaskList>(form, "manageTaskList1"), "btnAdd").PerformClick();
                    form.Close();
                });
                Ui.Get<ToolStripButton>(panel, "addButton").PerformClick();
                Assert.Contains("Switch Channel", actions);
                Assert.DoesNotContain("Reboot Device", actions);
            }
        }

        [Fact]
        public void TilesGreyOutWhenDisconnected()
        {
            using (frmMain main = Ui.Connected())
            using (frmButtonPanel panel = Open(main))
            {
                ButtonPanelTile tile = AddTile(panel, "Studio", true);
                main.Api.Disconnect();
                Assert.Equal(SystemColors.ControlLight, tile.BackColor);
                Assert.False(Ui.Get<FlowLayoutPanel>(panel, "tilePanel").Enabled);
                main.Api.Connect(Ui.Server, Ui.User, Ui.Password);
                Assert.Equal(Color.Orange.ToArgb(), tile.BackColor.ToArgb());
            }
        }
    }
}
