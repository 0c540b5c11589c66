using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AIMAPI;
using AIM_Controller.Classes.Test;
using AIM_Controller.Forms;

namespace AIM_Controller.Controls
{
    /// <summary>
    /// A tile's list of tasks, added, edited, removed and put in order with frmTestEdit.
    /// </summary>
    public class ManageTaskList : UserControl
    {
        private API api;
        private ListView lvTasks = new ListView();
        private Button btnAdd = new Button();
        private Button btnEdit = new Button();
        private Button btnRemove = new Button();
        private Button btnUp = new Button();
        private Button btnDown = new Button();

        public ManageTaskList()
        {
            lvTasks.View = View.Details;
            lvTasks.FullRowSelect = true;
            lvTasks.MultiSelect = false;
            lvTasks.HideSelection = false;
            lvTasks.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvTasks.Columns.Add("Task", "Task", 400);
            lvTasks.Location = new Point(0, 0);
            lvTasks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvTasks.SelectedIndexChanged += (s, e) => UpdateButtons();
            lvTasks.DoubleClick += (s, e) => EditTask();
            Controls.Add(lvTasks);

            int y = 0;
            foreach (Button button in new[] { btnAdd, btnEdit, btnRemove, btnUp, btnDown })
            {
                button.Size = new Size(75, 23);
                button.Location = new Point(0, y);
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                y += 29;
                Controls.Add(button);
            }
            btnAdd.Text = "&Add...";
            btnEdit.Text = "&Edit...";
            btnRemove.Text = "&Remove";
            btnUp.Text = "Move &Up";
            btnDown.Text = "Move &Down";
            btnAdd.Click += (s, e) => AddTask();
            btnEdit.Click += (s, e) => EditTask();
            btnRemove.Click += (s, e) => RemoveTask();
            btnUp.Click += (s, e) => MoveTask(-1);
            btnDown.Click += (s, e) => MoveTask(1);
            Size = new Size(551, 300);
            UpdateButtons();
        }

        public API API
        {
            set { api = value; }
        }

        public List<TestItem> Tasks
        {
            get
            {
                List<TestItem> tasks = new List<TestItem>();
                foreach (ListViewItem item in lvTasks.Items)
                    tasks.Add((TestItem)item.Tag);
                return tasks;
            }
            set
            {
                lvTasks.Items.Clear();
                if (value != null)
                    foreach (TestItem task in value)
                        lvTasks.Items.Add(CreateItem(task));
                UpdateButtons();
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            lvTasks.Size = new Size(Math.Max(0, ClientSize.Width - 81), ClientSize.Height);
            foreach (Button button in new[] { btnAdd, btnEdit, btnRemove, btnUp, btnDown })
                button.Left = ClientSize.Width - button.Width;
        }

        private ListViewItem CreateItem(TestItem task)
        {
            ListViewItem item = new ListViewItem(task.Description);
            item.Tag = task;
            return item;
        }

        private void AddTask()
        {
            using (frmTestEdit dlg = new frmTestEdit() { StartPosition = FormStartPosition.CenterParent, API = api })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Item != null)
                {
                    ListViewItem item = lvTasks.Items.Add(CreateItem(dlg.Item));
                    item.Selected = true;
                }
            }
            UpdateButtons();
        }

        private void EditTask()
        {
            if (lvTasks.SelectedItems.Count == 0)
                return;
            ListViewItem item = lvTasks.SelectedItems[0];
            using (frmTestEdit dlg = new frmTestEdit() { StartPosition = FormStartPosition.CenterParent, API = api })
            {
                dlg.Item = (TestItem)item.Tag;
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Item != null)
                {
                    TestItem task = dlg.Item;
                    item.Tag = task;
                    item.Text = task.Description;
                }
            }
        }

        private void RemoveTask()
        {
            if (lvTasks.SelectedItems.Count > 0)
                lvTasks.Items.Remove(lvTasks.SelectedItems[0]);
            UpdateButtons();
        }

        private void MoveTask(int offset)
        {
            if (lvTasks.SelectedItems.Count == 0)
                return;
            ListViewItem item = lvTasks.SelectedItems[0];
            int index = item.Index + offset;
            if (index < 0 || index >= lvTasks.Items.Count)
                return;
            lvTasks.Items.Remove(item);
            lvTasks.Items.Insert(index, item);
            item.Selected = true;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            int index = lvTasks.SelectedIndices.Count > 0 ? lvTasks.SelectedIndices[0] : -1;
            btnEdit.Enabled = btnRemove.Enabled = index >= 0;
            btnUp.Enabled = index > 0;
            btnDown.Enabled = index >= 0 && index < lvTasks.Items.Count - 1;
        }
    }
}
