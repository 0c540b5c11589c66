/*
 * Shows the schedules held by a TimeScheduler.Scheduler in a list view, one row per schedule. The
 * user can add, edit, enable or disable and remove schedules, and save or load them as an XML
 * file. Each row's Tag holds its schedule's Id, which is how the menu handlers and onUpdate find
 * the matching scheduler item, so rows and scheduler items must stay in step. onAdd and onUpdate
 * take ScheduleItem senders and fill rows, while onTrigger passes a fired schedule on to the
 * shared TaskQueue. Loading replaces both the rows and the scheduler contents, and the save item
 * is enabled only while the list has rows.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using TimeScheduler;

using AIM_Controller.Classes.MangeListViews;


using AIMController;
using AIM_Controller.Controls;
using AIMAPI;
using AIMAPI.Classes;
using AIM_Controller.Forms;
using AIM_Controller.Classes.Manage;
using AIM_Controller.Classes.Scheduler;


namespace AIM_Controller.Classes.MangeListViews
{
    public class SchedulerListView : ManageListView 
    {
        #region Local Variables

  
        /// <summary>
        /// This shared scheduler holds the items that row Tags point to by Id; every lookup in this
        /// class searches its Items.
        /// </summary>
        private TimeScheduler.Scheduler _scheduler;
    
        /// <summary>
        /// The save and load items are public and may be null; UpdateSaveMenu only touches tsmSave
        /// once it has been set.
        /// </summary>
        public ToolStripMenuItem tsmSave;
        public ToolStripMenuItem tsmLoad;
        private ToolStripMenuItem tsmNewSelect = new ToolStripMenuItem();
        private ToolStripMenuItem tsmEnable = new ToolStripMenuItem();
        private ToolStripMenuItem tsmHeader = new ToolStripMenuItem();
        private ToolStripMenuItem tsmEdit = new ToolStripMenuItem();
        private ToolStripSeparator tsmSep1 = new ToolStripSeparator();
        private ToolStripSeparator tsmSep2 = new ToolStripSeparator();
  

        /// <summary>
        /// Queue that receives each schedule passed to onTrigger.
        /// </summary>
        private TaskQueue _taskqueue;
  
        #endregion


        public SchedulerListView(TabPage tabpage, ListViewExtended listview , API api, TimeScheduler.Scheduler scheduler, TaskQueue taskqueue)
            : base(tabpage,listview,api)
        {
            this._scheduler = scheduler;
            this._taskqueue = taskqueue;



            // A double click on the list and the bold header item both go to EditSchedule.
            this._lvlistview.DoubleClick += new System.EventHandler(EditSchedule);

            this.tsmNewSelect.Size = new System.Drawing.Size(169, 22);
            this.tsmNewSelect.Text = "Add new schedule";
            this.tsmNewSelect.Click += new System.EventHandler(this.AddSchedule);

            this.tsmHeader.Size = new System.Drawing.Size(169, 22);
            this.tsmHeader.Text = "Edit Schedule";
            this.tsmHeader.Font = new System.Drawing.Font(this.tsmHeader.Font, FontStyle.Bold);
            this.tsmHeader.Click += new System.EventHandler(this.EditSchedule);

            this.tsmEnable.Size = new System.Drawing.Size(169, 22);
            this.tsmEnable.Text = "Enable";
            this.tsmEnable.Click += new System.EventHandler(this.ToggleEnable);

            this.tsmEdit.Size = new System.Drawing.Size(169, 22);
            // The Clear Output item runs ClearOutput, which removes the selected schedule from the
            // scheduler and its row from the list after a confirmation.
            this.tsmEdit.Text = "Clear Output";
            this.tsmEdit.Click += new System.EventHandler(this.ClearOutput);



            this._csMenu.Items.Add(this.tsmHeader);



            this._csMenu.Items.Add(this.tsmSep1);
            this._csMenu.Items.Add(this.tsmEnable);
            this._csMenu.Items.Add(this.tsmSep2);

            this._csMenu.Items.Add(this.tsmNewSelect);
            this._csMenu.Items.Add(this.tsmEdit);

            this._csMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MenuOpening);
            this._lvlistview.ContextMenuStrip = this._csMenu;

            this._lvlistview.MouseUp += new MouseEventHandler(this.MouseUp);
   
            // Keeps the selected row visibly highlighted when the list loses focus, for instance
            // while a dialog opened from the menu is showing.
            this._lvlistview.HideSelection = false;
            // Both the add and remove events recompute whether the save item is enabled.
            this._lvlistview.ItemAdded += new ListViewExtended.ListViewItemDelegate(this.UpdateSaveMenu);
            this._lvlistview.ItemRemoved += new ListViewExtended.ListViewRemoveDelegate(UpdateSaveMenu);

        }



        #region methods

        public override void Create()
        {
            base.Create();
            // The column keys "Type" and "Next_Time" are the ones FillItem passes to ColumnIndex.
            this._lvlistview.Columns.Add("Schedule", "Schedule", 450);
            this._lvlistview.Columns.Add("Type", "Type", 100);
            this._lvlistview.Columns.Add("Next_Time", "Next Time", 450);
            FillLastColumn();
        }

        public override void onAdd(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // This is an exact type check, so a null sender or any other type, including a
                // subclass of ScheduleItem, is ignored.
                if (sender.GetType() == typeof(TimeScheduler.ScheduleItem))
                {
                    TimeScheduler.ScheduleItem item = (TimeScheduler.ScheduleItem)sender;

                    this.AddItem(FillItem(item, null));
                }
            }
        }

        public override void onUpdate(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender.GetType() == typeof(TimeScheduler.ScheduleItem))
                {
                    TimeScheduler.ScheduleItem item = (TimeScheduler.ScheduleItem)sender;

                    for (int i = 0; i < this._lvlistview.Items.Count; i++)
                    {
                        // A linear search compares the schedule Id with each row's Tag. Only the
                        // first matching row is refilled, and an Id with no row is ignored.
                        if (item.Id == (string)this._lvlistview.Items[i].Tag)
                        {
                            this._lvlistview.Items[i] = FillItem(item, this._lvlistview.Items[i]);
                            break;
                        }
                    }
                }
            }
        }

        public void onTrigger(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender.GetType() == typeof(TimeScheduler.ScheduleItem))
                {
                    TimeScheduler.ScheduleItem item = (TimeScheduler.ScheduleItem)sender;
                    // The schedule is only enqueued here; running its payload is left to the
                    // TaskQueue.
                    this._taskqueue.Add(item);
                }
            }
        }


        public void onSaveSchedule(object sender, EventArgs e)
        {
            SaveFileDialog frmSave = new SaveFileDialog();
            frmSave.Title = "Save schedule";
            frmSave.Filter = "Scheduler File|*.scheduler|All Files|*.*";
            frmSave.OverwritePrompt = true;
            frmSave.DefaultExt = "scheduler";
            frmSave.AddExtension = true;

            if (RegistrySettings.ScheduleFolder != null)
                frmSave.InitialDirectory = RegistrySettings.ScheduleFolder;

            // The dialog result is not checked. Cancelling this new dialog leaves FileName empty,
            // and that is what skips the save.
            frmSave.ShowDialog();
            if (frmSave.FileName != "")
            {
                try
                {
                    // Each scheduler item is wrapped in a TaskScheduleItem, the type that both
                    // this serializer and LoadSchedule use under the "schedulelist" root.
                    List<TaskScheduleItem> _scheduleList = new List<TaskScheduleItem>();

                    foreach (TimeScheduler.ScheduleItem item in this._scheduler.Items)
                    {
                        _scheduleList.Add(new TaskScheduleItem(item));
                    }
     
                    //Write the schedule list to disk
                    XmlSerializer serializer = new XmlSerializer(typeof(List<TaskScheduleItem>),
                      new XmlRootAttribute("schedulelist"));

                    // An empty prefix and namespace pair stops XmlSerializer from writing the
                    // default xsi and xsd namespace declarations on the root element.
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add(System.String.Empty, System.String.Empty);

                    // The whole document is built in memory first, so the file is written only
                    // after serialization has succeeded.
                    StringWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, _scheduleList, ns);
                    File.WriteAllText(frmSave.FileName, textWriter.ToString());

                    // The folder is remembered only after a successful write, so the next save or
                    // load dialog opens there.
                    RegistrySettings.ScheduleFolder = System.IO.Path.GetDirectoryName(frmSave.FileName);
                }
                catch (System.Exception ex)
                {
                    MessageBoxEx.Show(this._lvlistview.Parent, "Error saving the schedule:" + ex.Message, "Schedule Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                    
            }
        }

        public void onLoadSchedule(object sender, EventArgs e)
        {
            DialogResult answer = DialogResult.Yes;

            // Confirmation is asked only when rows already exist; answering No leaves everything
            // as it is.
            if (this._lvlistview.Items.Count > 0)
                answer = MessageBoxEx.Show(this._lvlistview.Parent, "Schedule already exists, do you want to overwrite it ?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
            {
                OpenFileDialog frmLoad = new OpenFileDialog();
                frmLoad.Title = "Load schedule";

                frmLoad.Filter = "Scheduler File|*.scheduler|All Files|*.*";
                frmLoad.Multiselect = false;

                if (RegistrySettings.ScheduleFolder != null)
                    frmLoad.InitialDirectory = RegistrySettings.ScheduleFolder;

                frmLoad.ShowDialog();
                // As with saving, an empty FileName after the dialog means nothing was chosen.
                if (frmLoad.FileName != "")
                {
                    LoadSchedule(frmLoad.FileName);
                }
            }
        }

        //synchron
        public void LoadSchedule(string filename)
        {
            // A missing file is ignored without any message.
            if (System.IO.File.Exists(filename))
            {
                try
                {
                    List<TaskScheduleItem> _scheduleList = new List<TaskScheduleItem>();
                    XmlSerializer serializer = new XmlSerializer(typeof(List<TaskScheduleItem>),
                                              new XmlRootAttribute("schedulelist"));

                    using (StreamReader reader = new StreamReader(filename))
                        _scheduleList = (List<TaskScheduleItem>)serializer.Deserialize(reader);
      


                    // Rows and scheduler items are cleared only after the file has deserialized,
                    // so a file that fails to parse leaves the current schedule in place.
                    if (_scheduleList != null)
                    {
                        this._lvlistview.Items.Clear();
                        this._scheduler.Items.Clear();
                        foreach (TaskScheduleItem item in _scheduleList)
                        {
                            TimeScheduler.ScheduleItem schedule = item.ScheduleItem;
                            // Each ScheduleItem gets its task payload back from the wrapper and
                            // has its run time checked before it joins the scheduler. This loop
                            // adds no rows itself.
                            schedule.Payload = item.Taskitems;
                            schedule.CheckRunTime();
                            this._scheduler.Add(schedule);
                        }
                    }

                    // The folder and file are recorded whenever deserialization succeeds, even if
                    // no list came back.
                    RegistrySettings.ScheduleFolder = System.IO.Path.GetDirectoryName(filename);
                    RegistrySettings.ScheduleFile = filename;
                }
                catch (System.Exception ex)
                {
                    MessageBoxEx.Show(this._lvlistview.Parent, "Error loading the schedule:" + ex.Message, "Schedule Load", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
           
        }

        /// <summary>
        /// Tag carries the schedule Id that every lookup in this class compares against. The Type
        /// column reads "Advanced" for LoopChannels and "Basic" for Endless, and any other task
        /// type keeps the text already in the cell. Next_Time shows data.ToString(), and the
        /// checkbox mirrors Enable.
        /// </summary>
        private ListViewItem FillItem(TimeScheduler.ScheduleItem data, ListViewItem lvi)
        {
            ListViewItem item;

            if (lvi != null)
                item = lvi;
            else
                item = this.EmptyColumns();

            item.Tag = data.Id;

            item.Name = "Schedule";
            item.Text = data.Description;
            if (data.Payload.GetType() == typeof(TaskItems))
            {
                TaskItems taskitems = (TaskItems)data.Payload;
                if (taskitems.Task == TaskItems.TaskType.LoopChannels)
                    item.SubItems[ColumnIndex("Type")].Text = "Advanced";

                if (taskitems.Task == TaskItems.TaskType.Endless)
                    item.SubItems[ColumnIndex("Type")].Text = "Basic";
            }

            item.SubItems[ColumnIndex("Next_Time")].Text = data.ToString();
            item.Checked = data.Enable;

            return ColourItem(item);
        }

        private void AddSchedule(object sender, System.EventArgs e)
        {
            AddSchedule();
        }

        /// <summary>
        /// Opens the schedule job dialog with the API and scheduler. Adding the schedule is left to
        /// that dialog.
        /// </summary>
        private void AddSchedule()
        {
            frmSchedulerJob clean = new frmSchedulerJob();
            clean.StartPosition = FormStartPosition.CenterParent;

            TimeScheduler.Scheduler scheduler = this._scheduler;
   

            ((frmSchedulerJob)clean).API = ((API)this._api);
            ((frmSchedulerJob)clean).Scheduler = scheduler;

            clean.ShowDialog();
        }

        private void ToggleEnable(object sender, System.EventArgs e)
        {
            ToggleEnable();
        }

        private void ToggleEnable()
        {
            if (this._lvlistview.SelectedItems.Count > 0)
            {
                TimeScheduler.ScheduleItem item = null;

                // This is the same Id lookup used by EditSchedule, ClearOutput and MouseUp. It
                // finds the first scheduler item whose Id equals the selected row's Tag, or
                // nothing when the Tag is null or has no match.
                foreach (TimeScheduler.ScheduleItem schedule in this._scheduler.Items)
                {
                    if (this._lvlistview.SelectedItems[0].Tag != null)
                        if (schedule.Id == (string)this._lvlistview.SelectedItems[0].Tag)
                        {
                            item = schedule;
                            break;
                        }
                }

                if (item != null)
                {
                    item.Enable = !item.Enable;
                    // The flipped flag is handed back through the scheduler's Update, not written
                    // to the row here.
                    this._scheduler.Update(item);
                }
            }
        }

        private void EditSchedule(object sender, System.EventArgs e)
        {
            EditSchedule();
        }

        private void EditSchedule()
        {
            if (this._lvlistview.SelectedItems.Count > 0)
            {
                TimeScheduler.ScheduleItem item = null;

                foreach (TimeScheduler.ScheduleItem schedule in this._scheduler.Items)
                {
                    if (this._lvlistview.SelectedItems[0].Tag != null)
                        if (schedule.Id == (string)this._lvlistview.SelectedItems[0].Tag)
                        {
                            item = schedule;
                            break;
                        }
                }

                if (item != null)
                {

                    frmSchedulerJob _form = new frmSchedulerJob();
                    _form.StartPosition = FormStartPosition.CenterParent;

                    TimeScheduler.Scheduler scheduler = this._scheduler;


                    ((frmSchedulerJob)_form).API = ((API)this._api);
                    ((frmSchedulerJob)_form).Scheduler = scheduler;

                    // Upload preloads the dialog with the chosen schedule before it is shown
                    // modally.
                    _form.Upload(item);

                    _form.ShowDialog();
                }
            }
        }

        private void ClearOutput(object sender, System.EventArgs e)
        {
            // The question is asked before the selection is checked, so it appears even with no
            // row selected. On Yes, the matched schedule is removed from the scheduler and its row
            // is deleted from the list.
            if (MessageBoxEx.Show(this._lvlistview.Parent, "Are you sure you want to clear the emulator output", "Clear Output", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (this._lvlistview.SelectedItems.Count > 0)
                {
                    TimeScheduler.ScheduleItem item = null;

                    foreach (TimeScheduler.ScheduleItem schedule in this._scheduler.Items)
                    {
                        if (this._lvlistview.SelectedItems[0].Tag != null)
                            if (schedule.Id == (string)this._lvlistview.SelectedItems[0].Tag)
                            {
                                item = schedule;
                                break;
                            }
                    }

                    if (item != null)
                    {
                        this._scheduler.Remove(item);
                        this._lvlistview.Items.Remove(this._lvlistview.SelectedItems[0]);
                    }
                }
            }
        }

        public override void MouseUp(object sender, System.EventArgs e)
        {
            bool enable = false;
      


            if (this._lvlistview.SelectedItems.Count > 0)
            {
                enable = true;

                TimeScheduler.ScheduleItem item = null;
                foreach (TimeScheduler.ScheduleItem schedule in this._scheduler.Items)
                {
                    if (this._lvlistview.SelectedItems[0].Tag != null)
                        if (schedule.Id == (string)this._lvlistview.SelectedItems[0].Tag)
                        {
                            item = schedule;
                            break;
                        }
                }

                if (item != null)
                {
                    // The toggle item's label follows the selected schedule's current state, so it
                    // names what ToggleEnable will do.
                    if (item.Enable)
                        this.tsmEnable.Text = "Disable";
                    else
                        this.tsmEnable.Text = "Enable";
                }
            }

            // Edit, toggle, clear and both separators show only while a row is selected.
            this.tsmHeader.Visible = enable;
            this.tsmEnable.Visible = enable;
            this.tsmEdit.Visible = enable;
            this.tsmSep2.Visible = enable;
            this.tsmSep1.Visible = enable;

            // Adding a schedule is offered only when the API reports a non-empty version.
            if (this._api.APIVersion != string.Empty)
                this.tsmNewSelect.Visible = true;
            else
                this.tsmNewSelect.Visible = false;
        }


        /// <summary>
        /// Enables Save whenever the list holds at least one row, checked after each add or remove.
        /// </summary>
        private void UpdateSaveMenu(ListViewItem lvi)
        {
            bool enable = false;

            if (this._lvlistview.Items.Count > 0)
                enable = true;


            if (this.tsmSave != null)
                this.tsmSave.Enabled = enable;
        }

        #endregion
    }
}
