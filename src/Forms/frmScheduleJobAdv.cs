/*
 * A Windows Forms dialog for setting up a job schedule. The constructor builds every control
 * through InitializeComponent, then pre-selects the first schedule name, sets the tab sizing and
 * fills the day combo. Four pattern radio buttons share one CheckedChanged handler. The handler
 * maps each button's Tag to a page of a tab control whose headers are shrunk to almost nothing, so
 * pages change only through code. Dispose releases the components container when there is one.
 */
using System;
using System.Windows.Forms;

namespace AIM_Controller.Forms
{
    public class frmScheduleJobAdv : Form
    {
        public frmScheduleJobAdv()
        {
            this.InitializeComponent();
            // The list uses DropDownList, so Text stays empty until an item is chosen.
            // InitializeComponent has already added "Every" and "The First", so Items[0] exists
            // and this selects "Every".
            bool flag = this.cboScheduleName.Text == string.Empty;
            if (flag)
            {
                this.cboScheduleName.Text = this.cboScheduleName.Items[0].ToString();
            }
            // Fixed mode makes every header use ItemSize, which InitializeComponent set to (0, 1),
            // leaving the headers almost invisible.
            this.tabPatterns.SizeMode = TabSizeMode.Fixed;
            // These run after InitializeComponent so that cbScheduleDays already exists; these two
            // are the only entries it gets.
            this.cbScheduleDays.Items.Add(new Controls.CheckComboBoxItem("Monday", false));
            this.cbScheduleDays.Items.Add(new Controls.CheckComboBoxItem("Tuesday", false));
        }

        private void rbSchPattern_CheckedChanged(object sender, EventArgs e)
        {
            object obj = sender;
            // The direct cast throws for a sender that is not a RadioButton, so the null test only
            // guards against a null sender.
            RadioButton radioButton = (RadioButton)obj;
            bool flag = radioButton != null;
            if (flag)
            {
                // Indices follow the order in which InitializeComponent adds pages: 0 tabPage4, 1
                // ptnDaily, 2 ptnWeekly, 3 ptnMonthly. For example, Tag "Weekly" selects index 2,
                // ptnWeekly. Unknown tags fall back to page 0.
                switch (radioButton.Tag.ToString())
                {
                    case "Daily":
                        this.tabPatterns.SelectedIndex = 1;
                        return;
                    case "Weekly":
                        this.tabPatterns.SelectedIndex = 2;
                        return;
                    case "Monthly":
                        this.tabPatterns.SelectedIndex = 3;
                        return;
                    case "OneTime":
                        this.tabPatterns.SelectedIndex = 0;
                        return;
                    default:
                        this.tabPatterns.SelectedIndex = 0;
                        return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout suspends and BeginInit calls are paired with ResumeLayout and EndInit at the
        /// end. They keep controls from laying out or validating while they are half-configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScheduleName = new System.Windows.Forms.Label();
            this.cboScheduleName = new System.Windows.Forms.ComboBox();
            this.grpScheduleDetails = new System.Windows.Forms.GroupBox();
            this.grpPattern = new System.Windows.Forms.GroupBox();
            this.tabPatterns = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.ptnDaily = new System.Windows.Forms.TabPage();
            this.lblDaysDaily = new System.Windows.Forms.Label();
            this.nudDailyDays = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.ptnWeekly = new System.Windows.Forms.TabPage();
            this.chkWeeklySaturday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyThursday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyWednesday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyTuesday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyMonday = new System.Windows.Forms.CheckBox();
            this.chkWeeklyFriday = new System.Windows.Forms.CheckBox();
            this.chkWeeklySunday = new System.Windows.Forms.CheckBox();
            this.lblWeeksWeekly = new System.Windows.Forms.Label();
            this.nudWeeklyWeeks = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.ptnMonthly = new System.Windows.Forms.TabPage();
            this.nudDailyTimes = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.pnlPattern = new System.Windows.Forms.Panel();
            this.rbSchPatternCustom = new System.Windows.Forms.RadioButton();
            this.rbSchPatternDaily = new System.Windows.Forms.RadioButton();
            this.rbSchPatternMonthly = new System.Windows.Forms.RadioButton();
            this.rbSchPatternWeekly = new System.Windows.Forms.RadioButton();
            this.cboSchedulePeriods = new System.Windows.Forms.ComboBox();
            this.clbScheduleStates = new System.Windows.Forms.CheckedListBox();
            this.chkDailyWeekdays = new System.Windows.Forms.CheckBox();
            this.nudEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.cbScheduleDays = new AIM_Controller.Controls.CheckComboBox();
            this.grpScheduleDetails.SuspendLayout();
            this.grpPattern.SuspendLayout();
            this.tabPatterns.SuspendLayout();
            this.ptnDaily.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudDailyDays).BeginInit();
            this.ptnWeekly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudWeeklyWeeks).BeginInit();
            this.pnlPattern.SuspendLayout();
            base.SuspendLayout();
            this.lblScheduleName.AutoSize = true;
            this.lblScheduleName.Location = new System.Drawing.Point(13, 13);
            this.lblScheduleName.Name = "lblScheduleName";
            this.lblScheduleName.Size = new System.Drawing.Size(78, 13);
            this.lblScheduleName.TabIndex = 0;
            this.lblScheduleName.Text = "Schedule Name:";
            this.cboScheduleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduleName.FormattingEnabled = true;
            this.cboScheduleName.Items.AddRange(new object[]
            {
                "Every",
                "The First"
            });
            this.cboScheduleName.Location = new System.Drawing.Point(97, 10);
            this.cboScheduleName.Name = "cboScheduleName";
            this.cboScheduleName.Size = new System.Drawing.Size(184, 21);
            this.cboScheduleName.TabIndex = 1;
            this.grpScheduleDetails.Controls.Add(this.nudEndTime);
            this.grpScheduleDetails.Controls.Add(this.dtpEndTime);
            this.grpScheduleDetails.Controls.Add(this.chkDailyWeekdays);
            this.grpScheduleDetails.Controls.Add(this.grpPattern);
            this.grpScheduleDetails.Controls.Add(this.nudDailyTimes);
            this.grpScheduleDetails.Controls.Add(this.label6);
            this.grpScheduleDetails.Controls.Add(this.dtpStartTime);
            this.grpScheduleDetails.Controls.Add(this.pnlPattern);
            this.grpScheduleDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpScheduleDetails.Location = new System.Drawing.Point(11, 37);
            this.grpScheduleDetails.Name = "grpScheduleDetails";
            this.grpScheduleDetails.Size = new System.Drawing.Size(600, 209);
            this.grpScheduleDetails.TabIndex = 2;
            this.grpScheduleDetails.TabStop = false;
            this.grpScheduleDetails.Text = "Schedule Details";
            this.grpPattern.Controls.Add(this.tabPatterns);
            this.grpPattern.Location = new System.Drawing.Point(108, 41);
            this.grpPattern.Name = "grpPattern";
            this.grpPattern.Size = new System.Drawing.Size(476, 110);
            this.grpPattern.TabIndex = 3;
            this.grpPattern.TabStop = false;
            this.tabPatterns.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabPatterns.Controls.Add(this.tabPage4);
            this.tabPatterns.Controls.Add(this.ptnDaily);
            this.tabPatterns.Controls.Add(this.ptnWeekly);
            this.tabPatterns.Controls.Add(this.ptnMonthly);
            this.tabPatterns.ItemSize = new System.Drawing.Size(0, 1);
            this.tabPatterns.Location = new System.Drawing.Point(3, 8);
            this.tabPatterns.Margin = new System.Windows.Forms.Padding(0);
            this.tabPatterns.Name = "tabPatterns";
            this.tabPatterns.SelectedIndex = 0;
            this.tabPatterns.Size = new System.Drawing.Size(470, 100);
            this.tabPatterns.TabIndex = 3;
            this.tabPage4.Location = new System.Drawing.Point(4, 5);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(462, 91);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.ptnDaily.Controls.Add(this.lblDaysDaily);
            this.ptnDaily.Controls.Add(this.nudDailyDays);
            this.ptnDaily.Controls.Add(this.label2);
            this.ptnDaily.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptnDaily.Location = new System.Drawing.Point(4, 5);
            this.ptnDaily.Margin = new System.Windows.Forms.Padding(0);
            this.ptnDaily.Name = "ptnDaily";
            this.ptnDaily.Size = new System.Drawing.Size(462, 91);
            this.ptnDaily.TabIndex = 0;
            this.ptnDaily.Text = "Weekly";
            this.lblDaysDaily.AutoSize = true;
            this.lblDaysDaily.Location = new System.Drawing.Point(129, 6);
            this.lblDaysDaily.Name = "lblDaysDaily";
            this.lblDaysDaily.Size = new System.Drawing.Size(29, 13);
            this.lblDaysDaily.TabIndex = 2;
            this.lblDaysDaily.Text = "days";
            this.nudDailyDays.Location = new System.Drawing.Point(75, 4);
            this.nudDailyDays.Name = "nudDailyDays";
            this.nudDailyDays.Size = new System.Drawing.Size(47, 20);
            this.nudDailyDays.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Every           ";
            this.ptnWeekly.Controls.Add(this.chkWeeklySaturday);
            this.ptnWeekly.Controls.Add(this.chkWeeklyThursday);
            this.ptnWeekly.Controls.Add(this.chkWeeklyWednesday);
            this.ptnWeekly.Controls.Add(this.chkWeeklyTuesday);
            this.ptnWeekly.Controls.Add(this.chkWeeklyMonday);
            this.ptnWeekly.Controls.Add(this.chkWeeklyFriday);
            this.ptnWeekly.Controls.Add(this.chkWeeklySunday);
            this.ptnWeekly.Controls.Add(this.lblWeeksWeekly);
            this.ptnWeekly.Controls.Add(this.nudWeeklyWeeks);
            this.ptnWeekly.Controls.Add(this.label1);
            this.ptnWeekly.Location = new System.Drawing.Point(4, 5);
            this.ptnWeekly.Margin = new System.Windows.Forms.Padding(0);
            this.ptnWeekly.Name = "ptnWeekly";
            this.ptnWeekly.Size = new System.Drawing.Size(462, 91);
            this.ptnWeekly.TabIndex = 2;
            this.ptnWeekly.Text = "Monthly";
            this.ptnWeekly.UseVisualStyleBackColor = true;
            this.chkWeeklySaturday.AutoSize = true;
            this.chkWeeklySaturday.Location = new System.Drawing.Point(272, 40);
            this.chkWeeklySaturday.Name = "chkWeeklySaturday";
            this.chkWeeklySaturday.Size = new System.Drawing.Size(83, 17);
            this.chkWeeklySaturday.TabIndex = 16;
            this.chkWeeklySaturday.Text = "Saturday";
            this.chkWeeklySaturday.UseVisualStyleBackColor = true;
            this.chkWeeklyThursday.AutoSize = true;
            this.chkWeeklyThursday.Location = new System.Drawing.Point(183, 62);
            this.chkWeeklyThursday.Name = "chkWeeklyThursday";
            this.chkWeeklyThursday.Size = new System.Drawing.Size(68, 17);
            this.chkWeeklyThursday.TabIndex = 15;
            this.chkWeeklyThursday.Text = "Thursday";
            this.chkWeeklyThursday.UseVisualStyleBackColor = true;
            this.chkWeeklyWednesday.AutoSize = true;
            this.chkWeeklyWednesday.Location = new System.Drawing.Point(183, 39);
            this.chkWeeklyWednesday.Name = "chkWeeklyWednesday";
            this.chkWeeklyWednesday.Size = new System.Drawing.Size(67, 17);
            this.chkWeeklyWednesday.TabIndex = 14;
            this.chkWeeklyWednesday.Text = "Tuesday";
            this.chkWeeklyWednesday.UseVisualStyleBackColor = true;
            this.chkWeeklyTuesday.AutoSize = true;
            this.chkWeeklyTuesday.Location = new System.Drawing.Point(94, 62);
            this.chkWeeklyTuesday.Name = "chkWeeklyTuesday";
            this.chkWeeklyTuesday.Size = new System.Drawing.Size(54, 17);
            this.chkWeeklyTuesday.TabIndex = 13;
            this.chkWeeklyTuesday.Text = "Friday";
            this.chkWeeklyTuesday.UseVisualStyleBackColor = true;
            this.chkWeeklyMonday.AutoSize = true;
            this.chkWeeklyMonday.Location = new System.Drawing.Point(94, 39);
            this.chkWeeklyMonday.Name = "chkWeeklyMonday";
            this.chkWeeklyMonday.Size = new System.Drawing.Size(64, 17);
            this.chkWeeklyMonday.TabIndex = 12;
            this.chkWeeklyMonday.Text = "Monday";
            this.chkWeeklyMonday.UseVisualStyleBackColor = true;
            this.chkWeeklyFriday.AutoSize = true;
            this.chkWeeklyFriday.Location = new System.Drawing.Point(3, 62);
            this.chkWeeklyFriday.Name = "chkWeeklyFriday";
            this.chkWeeklyFriday.Size = new System.Drawing.Size(70, 17);
            this.chkWeeklyFriday.TabIndex = 11;
            this.chkWeeklyFriday.Text = "Wednesday";
            this.chkWeeklyFriday.UseVisualStyleBackColor = true;
            this.chkWeeklySunday.AutoSize = true;
            this.chkWeeklySunday.Location = new System.Drawing.Point(3, 39);
            this.chkWeeklySunday.Name = "chkWeeklySunday";
            this.chkWeeklySunday.Size = new System.Drawing.Size(62, 17);
            this.chkWeeklySunday.TabIndex = 10;
            this.chkWeeklySunday.Text = "Sunday";
            this.chkWeeklySunday.UseVisualStyleBackColor = true;
            this.lblWeeksWeekly.AutoSize = true;
            this.lblWeeksWeekly.Location = new System.Drawing.Point(129, 6);
            this.lblWeeksWeekly.Name = "lblWeeksWeekly";
            this.lblWeeksWeekly.Size = new System.Drawing.Size(56, 13);
            this.lblWeeksWeekly.TabIndex = 5;
            this.lblWeeksWeekly.Text = "weeks on:";
            this.nudWeeklyWeeks.Location = new System.Drawing.Point(75, 4);
            this.nudWeeklyWeeks.Name = "nudWeeklyWeeks";
            this.nudWeeklyWeeks.Size = new System.Drawing.Size(47, 20);
            this.nudWeeklyWeeks.TabIndex = 4;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Every           ";
            this.ptnMonthly.Location = new System.Drawing.Point(4, 5);
            this.ptnMonthly.Name = "ptnMonthly";
            this.ptnMonthly.Size = new System.Drawing.Size(462, 91);
            this.ptnMonthly.TabIndex = 3;
            this.ptnMonthly.Text = "OneTime";
            this.ptnMonthly.UseVisualStyleBackColor = true;
            this.nudDailyTimes.CustomFormat = "HH:mm";
            this.nudDailyTimes.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.nudDailyTimes.Location = new System.Drawing.Point(247, 22);
            this.nudDailyTimes.Name = "nudDailyTimes";
            this.nudDailyTimes.ShowUpDown = true;
            this.nudDailyTimes.Size = new System.Drawing.Size(69, 20);
            this.nudDailyTimes.TabIndex = 3;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "On At";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartTime.Location = new System.Drawing.Point(146, 22);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(95, 20);
            this.dtpStartTime.TabIndex = 1;
            this.pnlPattern.Controls.Add(this.rbSchPatternCustom);
            this.pnlPattern.Controls.Add(this.rbSchPatternDaily);
            this.pnlPattern.Controls.Add(this.rbSchPatternMonthly);
            this.pnlPattern.Controls.Add(this.rbSchPatternWeekly);
            this.pnlPattern.Location = new System.Drawing.Point(7, 20);
            this.pnlPattern.Name = "pnlPattern";
            this.pnlPattern.Size = new System.Drawing.Size(81, 96);
            this.pnlPattern.TabIndex = 0;
            this.rbSchPatternCustom.AutoSize = true;
            this.rbSchPatternCustom.Location = new System.Drawing.Point(3, 72);
            this.rbSchPatternCustom.Name = "rbSchPatternCustom";
            this.rbSchPatternCustom.Size = new System.Drawing.Size(62, 17);
            this.rbSchPatternCustom.TabIndex = 3;
            this.rbSchPatternCustom.Tag = "OneTime";
            this.rbSchPatternCustom.Text = "OneTime";
            this.rbSchPatternCustom.UseVisualStyleBackColor = true;
            this.rbSchPatternCustom.CheckedChanged += new System.EventHandler(this.rbSchPattern_CheckedChanged);
            this.rbSchPatternDaily.AutoSize = true;
            this.rbSchPatternDaily.Checked = true;
            this.rbSchPatternDaily.Location = new System.Drawing.Point(3, 3);
            this.rbSchPatternDaily.Name = "rbSchPatternDaily";
            this.rbSchPatternDaily.Size = new System.Drawing.Size(71, 17);
            this.rbSchPatternDaily.TabIndex = 0;
            this.rbSchPatternDaily.TabStop = true;
            this.rbSchPatternDaily.Tag = "Daily";
            this.rbSchPatternDaily.Text = "Pattern1";
            this.rbSchPatternDaily.UseVisualStyleBackColor = true;
            this.rbSchPatternDaily.CheckedChanged += new System.EventHandler(this.rbSchPattern_CheckedChanged);
            this.rbSchPatternMonthly.AutoSize = true;
            this.rbSchPatternMonthly.Location = new System.Drawing.Point(3, 49);
            this.rbSchPatternMonthly.Name = "rbSchPatternMonthly";
            this.rbSchPatternMonthly.Size = new System.Drawing.Size(61, 17);
            this.rbSchPatternMonthly.TabIndex = 2;
            this.rbSchPatternMonthly.Tag = "Monthly";
            this.rbSchPatternMonthly.Text = "Monthly";
            this.rbSchPatternMonthly.UseVisualStyleBackColor = true;
            this.rbSchPatternMonthly.CheckedChanged += new System.EventHandler(this.rbSchPattern_CheckedChanged);
            this.rbSchPatternWeekly.AutoSize = true;
            this.rbSchPatternWeekly.Location = new System.Drawing.Point(3, 26);
            this.rbSchPatternWeekly.Name = "rbSchPatternWeekly";
            this.rbSchPatternWeekly.Size = new System.Drawing.Size(48, 17);
            this.rbSchPatternWeekly.TabIndex = 1;
            this.rbSchPatternWeekly.Tag = "Weekly";
            this.rbSchPatternWeekly.Text = "Weekly";
            this.rbSchPatternWeekly.UseVisualStyleBackColor = true;
            this.rbSchPatternWeekly.CheckedChanged += new System.EventHandler(this.rbSchPattern_CheckedChanged);
            this.cboSchedulePeriods.FormattingEnabled = true;
            this.cboSchedulePeriods.Location = new System.Drawing.Point(280, 262);
            this.cboSchedulePeriods.Name = "cboSchedulePeriods";
            this.cboSchedulePeriods.Size = new System.Drawing.Size(121, 21);
            this.cboSchedulePeriods.TabIndex = 2;
            this.clbScheduleStates.CheckOnClick = true;
            this.clbScheduleStates.Items.AddRange(new object[]
            {
                "Monday",
                "Tuesday",
                "Saturday",
                "Wednesday"
            });
            this.clbScheduleStates.Location = new System.Drawing.Point(280, 289);
            this.clbScheduleStates.Name = "clbScheduleStates";
            this.clbScheduleStates.ScrollAlwaysVisible = true;
            this.clbScheduleStates.Size = new System.Drawing.Size(120, 94);
            this.clbScheduleStates.TabIndex = 3;
            this.chkDailyWeekdays.AutoSize = true;
            this.chkDailyWeekdays.Location = new System.Drawing.Point(359, 24);
            this.chkDailyWeekdays.Name = "chkDailyWeekdays";
            this.chkDailyWeekdays.Size = new System.Drawing.Size(58, 17);
            this.chkDailyWeekdays.TabIndex = 4;
            this.chkDailyWeekdays.Text = "Within";
            this.chkDailyWeekdays.UseVisualStyleBackColor = true;
            this.nudEndTime.CustomFormat = "HH:mm";
            this.nudEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.nudEndTime.Location = new System.Drawing.Point(515, 22);
            this.nudEndTime.Name = "nudEndTime";
            this.nudEndTime.ShowUpDown = true;
            this.nudEndTime.Size = new System.Drawing.Size(69, 20);
            this.nudEndTime.TabIndex = 6;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndTime.Location = new System.Drawing.Point(414, 22);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(95, 20);
            this.dtpEndTime.TabIndex = 5;
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(546, 14);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 4;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.cbScheduleDays.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbScheduleDays.FormattingEnabled = true;
            this.cbScheduleDays.Location = new System.Drawing.Point(86, 277);
            this.cbScheduleDays.Name = "cbScheduleDays";
            this.cbScheduleDays.Size = new System.Drawing.Size(145, 21);
            this.cbScheduleDays.TabIndex = 5;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(623, 421);
            base.Controls.Add(this.cbScheduleDays);
            base.Controls.Add(this.chkEnabled);
            base.Controls.Add(this.clbScheduleStates);
            base.Controls.Add(this.cboSchedulePeriods);
            base.Controls.Add(this.grpScheduleDetails);
            base.Controls.Add(this.cboScheduleName);
            base.Controls.Add(this.lblScheduleName);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmScheduleJobAdv";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.Text = "Adavanced Schedule Job Setup";
            this.grpScheduleDetails.ResumeLayout(false);
            this.grpScheduleDetails.PerformLayout();
            this.grpPattern.ResumeLayout(false);
            this.tabPatterns.ResumeLayout(false);
            this.ptnDaily.ResumeLayout(false);
            this.ptnDaily.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudDailyDays).EndInit();
            this.ptnWeekly.ResumeLayout(false);
            this.ptnWeekly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudWeeklyWeeks).EndInit();
            this.pnlPattern.ResumeLayout(false);
            this.pnlPattern.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Nothing shown assigns this, so Dispose's null-conditional call skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblScheduleName;

        private System.Windows.Forms.ComboBox cboScheduleName;

        private System.Windows.Forms.GroupBox grpScheduleDetails;

        private System.Windows.Forms.DateTimePicker nudDailyTimes;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.DateTimePicker dtpStartTime;

        private System.Windows.Forms.Panel pnlPattern;

        private System.Windows.Forms.RadioButton rbSchPatternCustom;

        private System.Windows.Forms.RadioButton rbSchPatternDaily;

        private System.Windows.Forms.RadioButton rbSchPatternMonthly;

        private System.Windows.Forms.RadioButton rbSchPatternWeekly;

        private System.Windows.Forms.TabControl tabPatterns;

        private System.Windows.Forms.TabPage ptnDaily;

        private System.Windows.Forms.TabPage tabPage4;

        private System.Windows.Forms.Label lblDaysDaily;

        private System.Windows.Forms.NumericUpDown nudDailyDays;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.GroupBox grpPattern;

        private System.Windows.Forms.TabPage ptnWeekly;

        private System.Windows.Forms.Label lblWeeksWeekly;

        private System.Windows.Forms.NumericUpDown nudWeeklyWeeks;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.CheckBox chkWeeklySaturday;

        private System.Windows.Forms.CheckBox chkWeeklyThursday;

        private System.Windows.Forms.CheckBox chkWeeklyWednesday;

        private System.Windows.Forms.CheckBox chkWeeklyTuesday;

        private System.Windows.Forms.CheckBox chkWeeklyMonday;

        private System.Windows.Forms.CheckBox chkWeeklyFriday;

        private System.Windows.Forms.CheckBox chkWeeklySunday;

        private System.Windows.Forms.TabPage ptnMonthly;

        private System.Windows.Forms.ComboBox cboSchedulePeriods;

        private System.Windows.Forms.CheckedListBox clbScheduleStates;

        private System.Windows.Forms.DateTimePicker nudEndTime;

        private System.Windows.Forms.DateTimePicker dtpEndTime;

        private System.Windows.Forms.CheckBox chkDailyWeekdays;

        private System.Windows.Forms.CheckBox chkEnabled;

        private Controls.CheckComboBox cbScheduleDays;
    }
}
