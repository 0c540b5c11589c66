using System;
using System.Drawing;
using System.Windows.Forms;
using AIMAPI;
using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
    /// <summary>
    /// Base of the information forms: the selected item of a list shown as name / value rows and as XML,
    /// with buttons that move the list's selection to the first, previous, next or last item.
    /// </summary>
    public class frmDisplayInfo : Form
    {
        protected API _api;
        protected ListViewExtended _listview;

        protected ListView lvDetails;
        protected RichTextBox rtbXML;
        protected SplitContainer splitContainer1;
        protected SplitContainer splitContainer2;
        protected TabControl tabControl1;
        protected TabPage tabPage1;
        protected TabPage tabPage2;
        protected Button btnBeginning;
        protected Button btnBack;
        protected Button btnFwd;
        protected Button btnEnd;
        protected Button btnClose;

        public frmDisplayInfo()
        {
            InitializeComponent();
            Create();
        }

        public API Api
        {
            set { _api = value; }
        }

        public ListViewExtended ListView
        {
            set { _listview = value; }
        }

        /// <summary>Creates the columns of the details list.</summary>
        public virtual void Create()
        {
            lvDetails.Columns.Add("Name", "Name", 200);
            lvDetails.Columns.Add("Value", "Value", 200);
            FillLastColumn();
        }

        /// <summary>Fills the form from the list's selected item.</summary>
        public virtual void Populate()
        {
        }

        public void AddItem(ListViewGroup group, string name, string value)
        {
            ListViewItem item = new ListViewItem(name, group);
            item.SubItems.Add(value ?? string.Empty);
            lvDetails.Items.Add(item);
        }

        public void SetNavigationButtonState()
        {
            int index = SelectedIndex();
            int last = _listview != null ? _listview.Items.Count - 1 : -1;
            btnBeginning.Enabled = btnBack.Enabled = index > 0;
            btnFwd.Enabled = btnEnd.Enabled = index >= 0 && index < last;
        }

        public void FillLastColumn()
        {
            if (lvDetails.Columns.Count > 0)
            {
                int width = 0;
                for (int i = 0; i < lvDetails.Columns.Count - 1; i++)
                    width += lvDetails.Columns[i].Width;
                lvDetails.Columns[lvDetails.Columns.Count - 1].Width = Math.Max(60, lvDetails.ClientSize.Width - width - SystemInformation.VerticalScrollBarWidth);
            }
        }

        /// <summary>Selects the list's item at the index and shows it.</summary>
        private void MoveTo(int index)
        {
            if (_listview == null || index < 0 || index >= _listview.Items.Count)
                return;
            _listview.SelectedItems.Clear();
            _listview.Items[index].Selected = true;
            _listview.Items[index].EnsureVisible();
            lvDetails.BeginUpdate();
            lvDetails.Groups.Clear();
            Populate();
            lvDetails.EndUpdate();
        }

        private int SelectedIndex()
        {
            return _listview != null && _listview.SelectedIndices.Count > 0 ? _listview.SelectedIndices[0] : -1;
        }

        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            lvDetails = new ListView();
            rtbXML = new RichTextBox();
            btnBeginning = new Button();
            btnBack = new Button();
            btnFwd = new Button();
            btnEnd = new Button();
            btnClose = new Button();

            lvDetails.Dock = DockStyle.Fill;
            lvDetails.View = View.Details;
            lvDetails.FullRowSelect = true;
            lvDetails.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvDetails.Name = "lvDetails";
            lvDetails.Resize += (s, e) => FillLastColumn();
            rtbXML.Dock = DockStyle.Fill;
            rtbXML.ReadOnly = true;
            rtbXML.BackColor = SystemColors.Window;
            rtbXML.Name = "rtbXML";

            tabPage1.Text = "Details";
            tabPage1.Controls.Add(lvDetails);
            tabPage2.Text = "XML";
            tabPage2.Controls.Add(rtbXML);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.TabPages.Add(tabPage1);
            tabControl1.TabPages.Add(tabPage2);

            int x = 3;
            foreach (Button button in new[] { btnBeginning, btnBack, btnFwd, btnEnd })
            {
                button.Size = new Size(32, 25);
                button.Location = new Point(x, 4);
                x += 35;
                splitContainer2.Panel1.Controls.Add(button);
            }
            btnBeginning.Name = "btnBeginning";
            btnBeginning.Text = "|<";
            btnBack.Name = "btnBack";
            btnBack.Text = "<";
            btnFwd.Name = "btnFwd";
            btnFwd.Text = ">";
            btnEnd.Name = "btnEnd";
            btnEnd.Text = ">|";
            btnBeginning.Click += (s, e) => MoveTo(0);
            btnBack.Click += (s, e) => MoveTo(SelectedIndex() - 1);
            btnFwd.Click += (s, e) => MoveTo(SelectedIndex() + 1);
            btnEnd.Click += (s, e) => MoveTo(_listview.Items.Count - 1);

            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Size = new Size(75, 25);
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            splitContainer2.Panel2.Controls.Add(btnClose);
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.SplitterDistance = 200;
            btnClose.Location = new Point(splitContainer2.Panel2.Width - 80, 4);

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Panel1.Controls.Add(tabControl1);
            splitContainer1.Panel2.Controls.Add(splitContainer2);

            ClientSize = new Size(544, 306);
            Controls.Add(splitContainer1);
            splitContainer1.SplitterDistance = ClientSize.Height - 36;
            CancelButton = btnClose;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "frmDisplayInfo";
            Load += (s, e) => Populate();
        }
    }
}
