using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Classes.Manage;
using AIM_Controller.Controls.Scheduler;
using TimeScheduler;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The Schedule tab: schedules that connect channels and presets at their times.</summary>
    public class ScheduleTests
    {
        /// <summary>Adds a schedule through the list's menu and frmSchedulerJob, one task of each (type, source, receiver).</summary>
        private static void AddSchedule(frmMain main, string description, DateTime start, string kind, params string[][] tasks)
        {
            Ui.OnForm<frmSchedulerJob>(form =>
            {
                Ui.Get<TextBox>(form, "txtDescription").Text = description;
                Ui.Pick(Ui.Get<ComboBox>(form, "cboTaskType"), kind);
                Ui.Get<DateTimePicker>(form, "dtpStart").Value = start;
                PresetChannelSelector selector = Ui.Get<PresetChannelSelector>(form, "selector");
                foreach (string[] task in tasks)
                {
                    Ui.Pick(Ui.Get<ComboBox>(selector, "cbType"), task[0]);
                    Ui.Pick(Ui.Get<ComboBox>(selector, "cbSource"), task[1]);
                    if (task.Length > 2)
                        Ui.Pick(Ui.Get<ComboBox>(selector, "cbReceiver"), task[2]);
                    Ui.Get<Button>(selector, "btnAdd").PerformClick();
                }
                Ui.Get<Button>(form, "btnOK").PerformClick();
            });
            Ui.Menu(main.Schedules, "Add new schedule");
        }


        [Fact]
        public void AChannelScheduleLinksTheReceiverWhenItTriggers()
        {
            using (frmMain main = Ui.Connected())
            {
                main.Show();
                main.Schedules.ShowCount = true;
                AddSchedule(main, "Render to studio", DateTime.Now.AddSeconds(2), "Basic", new[] { "Channel", "Render Feed", "Studio-RX2" });
                ListViewItem row = main.Schedules._lvlistview.Items[0];
                Assert.Equal("Render to studio", row.Text);
                Assert.Equal("Schedule (1)", row.ListView.Parent.Text);
                Assert.Equal("Basic", Ui.Cell(row, "Type"));
                Assert.True(Ui.WaitFor(() => main.Api.Receivers.Single(r => r.Id == "2").ChannelName == "Render Feed", 8));
                Assert.True(Ui.WaitFor(() => Ui.Cell(Ui.Select(main.Receivers._lvlistview, "ID", "2"), "Linked To") == "Render Feed", 2));
                Assert.Equal("Never", Ui.Cell(main.Schedules._lvlistview.Items[0], "Next_Time"));
            }
        }

        [Fact]
        public void APresetScheduleConnectsThePresetWhenItTriggers()
        {
            using (frmMain main = Ui.Connected())
            {
                main.Show();
                AddSchedule(main, "Morning preset", DateTime.Now.AddSeconds(2), "Advanced", new[] { "Preset", "Morning" });
                Assert.Equal("Advanced", Ui.Cell(main.Schedules._lvlistview.Items[0], "Type"));
                Assert.True(Ui.WaitFor(() => main.Api.Receivers.Single(r => r.Id == "1").ChannelName == "Render", 8));
                Assert.Equal("Media", main.Api.Receivers.Single(r => r.Id == "2").ChannelName);
            }
        }

        [Fact]
        public void EditDisableEnableAndRemoveASchedule()
        {
            using (frmMain main = Ui.Connected())
            {
                DateTime start = DateTime.Now.AddHours(1);
                AddSchedule(main, "Later", start, "Basic", new[] { "Preset", "Reception" });
                ListView list = main.Schedules._lvlistview;
                list.Items[0].Selected = true;
                Ui.OnForm<frmSchedulerJob>(form =>
                {
                    Assert.Equal("Later", Ui.Get<TextBox>(form, "txtDescription").Text);
                    Assert.Equal(1, Ui.Get<PresetChannelSelector>(form, "selector").Count);
                    Assert.Equal(Ui.Cell(list.Items[0], "Next_Time"), Ui.Get<DateTimePicker>(form, "dtpStart").Text);
                    Assert.True(Ui.Get<CheckBox>(form, "chkEnable").Left >= Ui.Get<TextBox>(form, "txtDescription").Right, "the Enabled box lies under the description");
                    Ui.Get<TextBox>(form, "txtDescription").Text = "Reception later";
                    Ui.Get<NumericUpDown>(form, "nudRepeat").Text = "1";
                    Ui.Get<Button>(form, "btnOK").PerformClick();
                });
                Ui.Menu(main.Schedules, "Edit Schedule");
                Assert.Null(Ui.Failure);
                Assert.Equal("Reception later", list.Items[0].Text);
                Assert.Equal(60, main.Scheduler.Items.Single().RepeatSeconds);
                Assert.Single(main.Scheduler.Items);

                Ui.Menu(main.Schedules, "Disable");
                Assert.Equal("Disabled", Ui.Cell(list.Items[0], "Next_Time"));
                main.Scheduler.Tick(start.AddMinutes(1));
                Assert.Equal(string.Empty, main.Api.Receivers.Single(r => r.Id == "3").ChannelName);

                Ui.Menu(main.Schedules, "Enable");
                Assert.Equal(start.ToString("G"), Ui.Cell(list.Items[0], "Next_Time"));

                Ui.OnMessage(DialogResult.Yes);
                Ui.Menu(main.Schedules, "Clear Output");
                Assert.Empty(list.Items);
                Assert.Empty(main.Scheduler.Items);
            }
        }

        [Fact]
        public void SaveTheSchedulesToAFileAndLoadThemBack()
        {
            string path = Ui.NewFile(".scheduler");
            using (frmMain main = Ui.Connected())
            {
                AddSchedule(main, "Saved", DateTime.Now.AddHours(2), "Basic", new[] { "Channel", "Media Feed", "Office-RX3" }, new[] { "Preset", "Morning" });
                Assert.True(main.Schedules.tsmSave.Enabled);
                Ui.OnFileDialog(path);
                main.Schedules.tsmSave.PerformClick();
            }
            using (frmMain main = Ui.Connected())
            {
                Ui.OnFileDialog(path);
                main.Schedules.tsmLoad.PerformClick();
                File.Delete(path);
                Assert.Equal("Saved", main.Schedules._lvlistview.Items[0].Text);
                TaskItems tasks = (TaskItems)main.Scheduler.Items.Single().Payload;
                Assert.Equal(new[] { "25/3", "31/" }, tasks.Items.Select(t => t.PreChId + "/" + t.RXId));
                Assert.Equal(path, RegistrySettings.ScheduleFile);
            }
        }

        [Fact]
        public void TheLastScheduleIsNotLoadedAtStartWithoutALicence()
        {
            string path = Ui.NewFile(".scheduler");
            File.WriteAllText(path, "<schedulelist><TaskScheduleItem><ScheduleItem><Description>Licensed</Description></ScheduleItem><Taskitems /></TaskScheduleItem></schedulelist>");
            RegistrySettings.LicCode = string.Empty;
            RegistrySettings.AutoLastSchedule = true;
            RegistrySettings.ScheduleFile = path;
            try
            {
                using (frmMain main = new frmMain(false))
                {
                    main.Show();
                    Assert.Empty(main.Scheduler.Items);
                    main.Schedules.LoadSchedule(path);
                    Assert.Single(main.Scheduler.Items);
                }
            }
            finally
            {
                RegistrySettings.AutoLastSchedule = false;
                File.Delete(path);
            }
        }
    }
}
