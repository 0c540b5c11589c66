using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Controls;
using AIMAPI;
using RALLAREN.Controls;

namespace AIM_Controller.Classes.MangeListViews
{
    /// <summary>
    /// Base for a tab that lists API objects in a ListViewExtended, with zebra row colours, column
    /// sorting and an optional item count in the tab title.
    /// </summary>
    public abstract class ManageListView
    {
        // API and Events
        public API _api;

        private TabPage _tabPage;
        private string _tabTitle = String.Empty;
        private ListViewColumnSorter _sorter = new ListViewColumnSorter();
        private bool _showCount;
        // The column that holds each row's id
        protected string _keyColumn = "ID";

        public Color _colorNormal = Color.FromArgb(255, 255, 255);
        public Color _colorShaded = Color.FromArgb(245, 245, 245);

        // public ListViewExtended must be created for use
        public ListViewExtended _lvlistview = new ListViewExtended();  
        public ContextMenuStrip _csMenu = new ContextMenuStrip();
        public abstract void onAdd(object sender, EventArgs e);
        public abstract void onUpdate(object sender, EventArgs e);

        #region *=Constructor=*
        /// <summary>
        /// Clear, ShowCount and UpdateTitle use _tabPage, which only the other constructor sets.
        /// </summary>
        public ManageListView() { }
        public ManageListView(TabPage tabpage, ListViewExtended listview, API api)
        {
            _tabPage = tabpage;
            // The tab text at construction is the base title, and UpdateTitle and Clear always
            // rebuild from it, so any count already shown here would be repeated.
            _tabTitle = _tabPage.Text;
            _api = api;
            _lvlistview = listview;

            // Set flag for new reports
            _lvlistview.FullRowSelect = true;
            _lvlistview.MultiSelect = false;
            _lvlistview.HideSelection = false;
            // With non-clickable headers the ColumnClick handler below does nothing until a
            // subclass changes the style.
            _lvlistview.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Event Handlers
            _lvlistview.ColumnClick += new ColumnClickEventHandler(Listview_ColumnClick);
            _lvlistview.Resize += new EventHandler(ListViewResize);
            _lvlistview.DoubleClick += new EventHandler(DoubleClick);
            _lvlistview.MouseUp += new MouseEventHandler(MouseUp);
            _lvlistview.KeyDown += new KeyEventHandler(ListView_KeyDown);
            _lvlistview.ListViewItemSorter = _sorter;


            _csMenu.Opening += new System.ComponentModel.CancelEventHandler(MenuOpening);
            _lvlistview.ContextMenuStrip = _csMenu;

            // Update the controls when connected stated change
            if (_api != null)
            {
                _api.OnConnected += new EventHandler(Connected);
                // An API error is treated like a disconnect, so menu items are disabled.
                _api.OnError += new EventHandler(Disconnected);
                _api.OnDisconnected += new EventHandler(Disconnected);
            }

            // Create is virtual and runs here, before any derived constructor body, so an override
            // must not rely on fields a derived constructor sets.
            Create();
        }
        #endregion


        #region *=Property Methods=*

        // Update the Title of the tab to show the number of objects in the listview
        public bool ShowCount
        {
            get { return _showCount; }
            set
            {
                _showCount = value;
                UpdateTitle();
            }
        }

        #endregion

        #region *=Methods=*

        // User can create their own columns from scratch
        public virtual void Create()
        {
            // Overrides should call this first, then add their columns.
            _lvlistview.Columns.Clear();
        }

        public void Clear()
        {
            // Clearing drops the count and goes back to the plain title.
            _tabPage.Text = _tabTitle;
            _lvlistview.Items.Clear();
        }


        // Holds our custom sort object ListViewColumnSorter
        // that sorts listview items by their assigned tag type
        public void Listview_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that 
            // is being sorted.   
            if (e.Column == _sorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (_sorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    _sorter.Order = System.Windows.Forms.SortOrder.Descending;
                }

                else
                {
                    _sorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                _sorter.SortColumn = e.Column;
                _sorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
             _lvlistview.Sort();
             ListViewExtensions.SetSortIcon(_lvlistview, _sorter.SortColumn, _sorter.Order);
             // Sorting moves rows, so shading is worked out again from the new indexes.
             ColourItems();
        }

        // Remove an item if the manager requests a remove
        public void onRemove(object sender, System.EventArgs e)
        {
            // Parse the object
            AIMAPI.Classes.Data.Base cc = (AIMAPI.Classes.Data.Base)sender;

            // A sender of another type throws on the cast, and a null sender is ignored.
            if (cc != null)
            {
                // The row is matched on the text in the key column against the object's Id.
                RemoveItem(_keyColumn, cc.Id);
            }
        }

        // Colours Row Subitems.
        public virtual ListViewItem ColourItem(ListViewItem item)
        {
            return ColourItem(item, _colorNormal, _colorShaded);
        }

        /// <summary>
        /// This overload also stores the colours, so later single-argument calls use them.
        /// </summary>
        public virtual ListViewItem ColourItem(ListViewItem item, Color normal, Color shaded)
        {
            _colorNormal = normal;
            _colorShaded = shaded;

            int i = 0;

            // An item not yet in the list has index -1, and it will land at Items.Count; with 3
            // rows the new one gets 3, which is odd, so it is normal.
            if (item.Index == -1)
                i = _lvlistview.Items.Count;
            else
                i = item.Index;

            // Even rows are shaded: rows 0, 2 and 4 get _colorShaded.
            if (i % 2 == 0)
                item.BackColor = _colorShaded;
            else
                item.BackColor = _colorNormal;

            return item;
        }


        public virtual void ColourItems()
        {
            foreach (ListViewItem item in _lvlistview.Items)
                ColourItem(item);
        }

        // Adds an item
        public void AddItem(ListViewItem item)
        {
            // AddItem, AddItems and RemoveItem all lock on the list view object.
            lock (_lvlistview)
            {
                // Coloured before Add, while Index is still -1.
                _lvlistview.Items.Add(ColourItem(item));

                // Update the title count
                UpdateTitle();
            }
        }


        // Adds an item
        public void AddItems(List<ListViewItem> items)
        {
            lock (_lvlistview)
            {
                // Items added here are not coloured; call ColourItems afterwards if shading
                // matters.
                _lvlistview.Items.AddRange(items.ToArray());

                // Update the title count
                UpdateTitle();
            }
        }

        // Removes an item
        public void RemoveItem(string columnname, string value)
        {
            int i = 0;
            // The search runs before the lock is taken.
            ListViewItem itemfound = FindItem(columnname, value);

            lock (_lvlistview)
            {
                // Remove the item if it was found.
                if (itemfound != null)
                {
                    // The index is taken before Remove, which sets it back to -1.
                    i = itemfound.Index;
                    itemfound.Remove();
                }

                if (itemfound != null && i >= 0)
                {
                    // Rows after the removed one move up one, so their parity flips; removing row
                    // 2 makes the old row 3 the new row 2, which is shaded.
                    for (int x = i; x < _lvlistview.Items.Count; x++)
                        _lvlistview.Items[x] = ColourItem(_lvlistview.Items[x]);
                }

                // Update the title count
                UpdateTitle();
            }
        }

        // Search for an item
        public ListViewItem FindItem(string columnname, string value)
        {
            foreach (ListViewItem item in _lvlistview.Items)
            {
                // Column name is a name, and not an index
                if (item.SubItems[ColumnIndex(columnname)].Text == value)
                {
                    // Only the first match is returned when values repeat.
                    return item;
                }
            }

            return null;
        }


        // Index of the column with the given key, or 0 if not found
        public int ColumnIndex(string key)
        {
            // The key is the column's Name, not its header text.
            if (_lvlistview.Columns.IndexOfKey(key) == -1)
                return 0;

            return _lvlistview.Columns[key].Index;
        }


        public ListViewItem EmptyColumns()
        {
            // Columns not pass in setting will remain empty.
            ListViewItem item = new ListViewItem();
            // Starts at 1 because the item's own Text is subitem 0.
            for (int i = 1; i < _lvlistview.Columns.Count; i++)
                item.SubItems.Add("");

            return item;
        }


        public void FillLastColumn()
        {
            if (_lvlistview.Columns.Count > 0)
            {
                // Get the widths of all the columns except the last one         
                int width = 0;
                foreach(ColumnHeader ch in _lvlistview.Columns)
                {
                    // Every column except the last is counted.
                    if (ch.Index < _lvlistview.Columns.Count-1)                
                        width += ch.Width;
                }
     
                // Add the width of the vertical scroll bar
                width += SystemInformation.VerticalScrollBarWidth;

                 // Make the last column fill the rest of the ListView
                _lvlistview.Columns[_lvlistview.Columns.Count - 1].Width =
                    _lvlistview.Width - width - 4;
            }
        }


        public void ListViewResize(object sender, EventArgs args)
        {
            FillLastColumn();
        }


        /// <summary>
        /// Hook for subclasses, called with true on connect and false on error or disconnect.
        /// </summary>
        public virtual void EnableMenuItems(bool enable)
        {

        }



        public void Connected(object sender, EventArgs e)
        {
            EnableMenuItems(true);
        }


        public void Disconnected(object sender, EventArgs e)
        {
            EnableMenuItems(false);
        }


        public virtual void DoubleClick(object sender, EventArgs e)
        {

        }


        public virtual void MouseUp(object sender, EventArgs e)
        {

        }


        public virtual void MenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_csMenu.Enabled)
            {
                // A disabled menu cancels its own opening, so it never shows.
                e.Cancel = true;          
            }           
        }


        // Helper
        public int Str2Int(string value)
        {
            int i = 0;
            // TryParse leaves 0 on failure, so null, empty, non-numeric and out-of-range text all
            // return 0, just as "0" does.
            Int32.TryParse(value, out i);
            return i;
        }

        #endregion


        #region *=Private Events=*

        private void ListView_KeyDown(object sender, KeyEventArgs e)
        {
            // The constructor turns MultiSelect off, so Ctrl+A works only after a subclass turns
            // it back on.
            if ( _lvlistview.MultiSelect)
            {
                if (e.KeyCode == Keys.A)
                {
                    if (e.Control)
                    {
                        // Select All
                        foreach (ListViewItem item in _lvlistview.Items)
                            item.Selected = true;
                    }
                }
            }
        }

        protected void UpdateTitle()
        {
            String title;

            // An empty list shows the plain title even with ShowCount on.
            if (ShowCount == true && _lvlistview.Items.Count > 0)
                title = _tabTitle + " (" + _lvlistview.Items.Count + ")";
            else
                title = _tabTitle;

            // Set Name
            if (_tabPage.Text != title)
            {
                _tabPage.Text = title;
            }
        }
        #endregion
    }
}
