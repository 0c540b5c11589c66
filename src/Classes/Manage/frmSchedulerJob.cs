using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AIMAPI;
using AIM_Controller.Controls;
using AIM_Controller.Controls.Scheduler;
using TimeScheduler;

namespace AIM_Controller.Classes.Manage
{
    /// <summary>
    /// Adds a schedule to the scheduler, or edits the one given to Upload: its description, whether it
    /// is enabled, when it runs, how it runs its tasks and the tasks themselves.
    /// </summary>
    public class frmSchedulerJob : Form
    {
        private API api;
        private TimeScheduler.Scheduler scheduler;
        private ScheduleItem item;

        private readonly TextBox txtDescription = new TextBox() { Name = "txtDescription" };
        private readonly CheckBox chkEnable = new CheckBox() { Name = "chkEnable", Text = "Enabled", Checked = true, AutoSize = true };
        private readonly DateTimePicker dtpStart = new DateTimePicker() { Name = "dtpStart", Format = DateTimePickerFormat.Custom, CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern };
        private readonly NumericUpDown nudRepeat = new NumericUpDown() { Name = "nudRepeat", Maximum = 100000 };
        private readonly ComboBox cboTaskType = new ComboBox() { Name = "cboTaskType", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly PresetChannelSelector selector = new PresetChannelSelector() { Name = "selector" };
        private readonly Button btnOK = new Button() { Name = "btnOK", Text = "OK" };
        private readonly Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public frmSchedulerJob()
        {
            Text = "Schedule";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(740, 330);
            AddRow("Description:", txtDescription, 12, 400);
            chkEnable.Location = new Point(640, 14);
            AddRow("Starts at:", dtpStart, 40, 160);
            AddRow("Repeat every (minutes, 0 runs once):", nudRepeat, 68, 80);
            AddRow("Tasks run:", cboTaskType, 96, 160);
            // the two kinds of schedule the list shows: Basic (LinerChannels) and Advanced (LoopChannels)
            cboTaskType.Items.AddRange(new object[] { "Basic", "Advanced" });
            cboTaskType.SelectedIndex = 0;
            dtpStart.Value = DateTime.Now.AddMinutes(1);
            selector.Location = new Point(12, 124);
            btnOK.Location = new Point(572, 300);
            btnCancel.Location = new Point(653, 300);
            Controls.AddRange(new Control[] { chkEnable, selector, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += OK_Click;
            Load += (s, e) =>
            {
                // the selector takes the size its font gives it: fit the form and its buttons around it
                ClientSize = new Size(Math.Max(ClientSize.Width, selector.Right + 12), selector.Bottom + 42);
                btnCancel.Location = new Point(ClientSize.Width - 87, selector.Bottom + 10);
                btnOK.Location = new Point(btnCancel.Left - 81, btnCancel.Top);
            };
        }

        private void AddRow(string label, Control control, int y, int width)
        {
            Label text = new Label() { Text = label, Location = new Point(12, y + 3), AutoSize = true };
            Controls.Add(text);
            control.Location = new Point(230, y);
            control.Width = width;
            Controls.Add(control);
        }

        public API API
        {
            set
            {
                api = value;
                lock (api.Channels)
                    selector.Populate(api.Channels, api.Receivers, api.Presets);
            }
        }

        public TimeScheduler.Scheduler Scheduler
        {
            set { scheduler = value; }
        }

        /// <summary>Loads a schedule to edit.</summary>
        public void Upload(ScheduleItem schedule)
        {
            item = schedule;
            txtDescription.Text = schedule.Description;
            chkEnable.Checked = schedule.Enable;
            dtpStart.Value = schedule.StartTime;
            nudRepeat.Value = schedule.RepeatSeconds / 60;
            TaskItems tasks = schedule.Payload as TaskItems;
            if (tasks != null)
            {
                cboTaskType.SelectedIndex = tasks.Task == TaskItems.TaskType.LoopChannels ? 1 : 0;
                selector.Items = tasks.Items;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (txtDescription.Text.Trim() == string.Empty || selector.Count == 0)
            {
                MessageBoxEx.Show(this, "A schedule needs a description and at least one task.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool added = item == null;
            ScheduleItem schedule = item ?? new ScheduleItem();
            schedule.Description = txtDescription.Text.Trim();
            schedule.Enable = chkEnable.Checked;
            schedule.StartTime = dtpStart.Value;
            // Mono leaves the first character typed into an untouched number box out of its Value: read the text shown
            int minutes;
            int.TryParse(nudRepeat.Text, out minutes);
            schedule.RepeatSeconds = minutes * 60;
            schedule.PayLoadIndex = 0;
            schedule.Payload = new TaskItems() { Task = cboTaskType.SelectedIndex == 1 ? TaskItems.TaskType.LoopChannels : TaskItems.TaskType.LinerChannels, Items = selector.Items };
            if (added)
                scheduler.Add(schedule);
            else
                scheduler.Update(schedule);
            DialogResult = DialogResult.OK;
        }
    }
}
