/*
 * Shows a dialog that counts devices per model across all receivers and transmitters of an API
 * instance. The counts are listed sorted by model, followed by a bold total row. Counting happens
 * once the form is shown: each device increments its model's entry in modelCounts, and the sorted
 * entries are then turned into alternately shaded list rows. The save button writes the visible
 * list, header included, to a text file. Every field passes through FormatField, and fields are
 * joined with a separator string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.IO;
using AIMAPI;
using AIMController;
using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
    public class frmModels : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnClose;
        private Button btnSave;
        private ListView listView;
        private ColumnHeader colModel;
        private ColumnHeader colCount;
        /// <summary>
        /// Row shading pair: darkColor goes on rows added at an even index and lightColor on odd
        /// ones.
        /// </summary>
        private Color lightColor = Color.FromArgb(236, 247, 254);
        private Color darkColor = Color.FromArgb(188, 227, 251);

        /// <summary>
        /// Maps each model name to the number of devices reporting it. Filled by Add(Device) and
        /// read when the rows are built.
        /// </summary>
        private Dictionary<string, int> modelCounts = new Dictionary<string, int>();

        /// <summary>
        /// Must be assigned before the form is shown. If it is null, neither model rows nor a total
        /// row appear.
        /// </summary>
        public API API;

        public frmModels()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = StringTable.Get(9487),
                Filter = StringTable.Get(9514),
                OverwritePrompt = true,
                DefaultExt = StringTable.Get(9549),
                AddExtension = true,

                InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
            };

            // Writing goes ahead whenever the dialog leaves a non-empty file name.
            saveFileDialog.ShowDialog();
            if (saveFileDialog.FileName != string.Empty)
            {
                try
                {
                    // Header texts are trimmed and every cell goes through FormatField. For
                    // example, two columns with three model rows plus the total row produce five
                    // lines.
                    var columnNames = listView.Columns.OfType<ColumnHeader>().Select(x => FormatField(x.Text.Trim())).ToArray();
                    var data = listView.Items.OfType<ListViewItem>().Select(x => x.SubItems.OfType<ListViewItem.ListViewSubItem>().Select(y => FormatField(y.Text)).ToArray()).ToArray();
                    var lines = string.Join(StringTable.Get(5764), columnNames) + Environment.NewLine;
                    foreach (var item in data)
                        lines += string.Join(StringTable.Get(5764), item) + Environment.NewLine;
                    // Drops the trailing line break so the file ends on the last data line. Any
                    // write error is shown in a message box instead of propagating.
                    lines = lines.TrimEnd('\r', '\n');
                    File.WriteAllText(saveFileDialog.FileName, lines);
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, StringTable.Get(5877) + ex.Message, StringTable.Get(5934), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void frmModels_Shown(object sender, EventArgs e)
        {
            if (API != null)
            {
                // The API object stays locked while both device collections are enumerated.
                lock (API)
                {
                    foreach (var device in API.Receivers)
                        Add(device);
                    foreach (var device in API.Transmitters)
                        Add(device);
                }
            }

            int totalCount = 0;
            // Entries are emitted in model-name order. The total row comes last and is added only
            // when at least one device was counted.
            foreach (var item in modelCounts.OrderBy(x => x.Key))
            {
                Add(item.Key, item.Value.ToString(), false);
                totalCount += item.Value;
            }
            if (totalCount > 0)
                Add(StringTable.Get(10467), totalCount.ToString(), true);
        }

        private void Add(AIMAPI.Classes.Data.Device device)
        {
            // The first device of a model creates its entry with 1 and later ones increment it, so
            // three devices of one model give 3.
            if (!modelCounts.ContainsKey(device.DeviceInfo.Model))
                modelCounts.Add(device.DeviceInfo.Model, 1);
            else
                modelCounts[device.DeviceInfo.Model]++;
        }

        private void Add(string col1, string col2, bool bold)
        {
            ListViewItem listViewItem = new ListViewItem();
            listViewItem.Text = col1;
            var subListViewItem = listViewItem.SubItems.Add(col2);
            if (bold)
            {
                // The bold font is a new Font built from the item's current font.
                listViewItem.Font = new Font(listViewItem.Font, FontStyle.Bold);
            }

            // The colour depends on the row count before this row is added. The first row (count
            // 0) gets darkColor, the second lightColor, and so on.
            if (listView.Items.Count % 2 == 0)
                listViewItem.BackColor = darkColor;
            else
                listViewItem.BackColor = lightColor;

            listView.Items.Add(listViewItem);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string FormatField(string text)
        {
            // Null becomes empty, and every occurrence of one table string is replaced by another.
            // The result is then placed into a format string taken from the table.
            return string.Format(StringTable.Get(9610), (text ?? string.Empty).Replace(StringTable.Get(9621), StringTable.Get(9624)));
        }

        /// <summary>
        /// On explicit disposal, releases the designer components if any exist, then disposes the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.colModel = new System.Windows.Forms.ColumnHeader();
            this.colCount = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(174, 227);
            this.btnClose.Name = StringTable.Get(5943);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = StringTable.Get(5960);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(93, 227);
            this.btnSave.Name = StringTable.Get(9648);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = StringTable.Get(9667);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colModel,
            this.colCount});
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(-3, 1);
            this.listView.Name = StringTable.Get(10478);
            this.listView.Size = new System.Drawing.Size(262, 220);
            this.listView.TabIndex = 2;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // colModel
            // 
            this.colModel.Text = StringTable.Get(10495);
            this.colModel.Width = 175;
            // 
            // colCount
            // 
            this.colCount.Text = StringTable.Get(10506);
            this.colCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCount.Width = 64;
            // 
            // frmModels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 257);
            this.ControlBox = false;
            this.Controls.Add(this.listView);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = StringTable.Get(10517);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringTable.Get(1368);
            this.Shown += new System.EventHandler(this.frmModels_Shown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
