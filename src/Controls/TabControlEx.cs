/*
 * Extends a tab control so pages can be hidden and later shown again in their registered order.
 * Each registered page gets an int Tag equal to its position in AllTabPages. Hiding removes a page
 * only from TabPages, and showing reinserts it by comparing Tags. The visible set round-trips as a
 * comma-separated Tag list through GetVisiblePageIndexes and SetVisiblePages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AIM_Controller.Controls
{
    public class TabControlEx : TabControl
    {


        /// <summary>
        /// Holds every page passed to AddTabPage, hidden ones included; a page's position here
        /// equals its Tag. Created lazily on first registration.
        /// </summary>
        List<TabPage> allTabPages;

        public TabControlEx()
        {
			
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public List<TabPage> AllTabPages
        {
            get
            {
                return allTabPages;
            }
            set
            {
                allTabPages=value;
            }
        }

        public void HideTabPage(TabPage tabpage)
        {
            // Only detaches the page from TabPages; its Tag and registry entry remain so
            // ShowTabPage can restore it in order.
            this.TabPages.Remove(tabpage);
        }

        public void ShowTabPage(TabPage tabpage) 
        {
            if (!this.TabPages.Contains(tabpage))
            {

                int pageIndex = 0;
                if (tabpage.Tag != null)
                {
                    if (tabpage.Tag.GetType() == typeof(int))
                        pageIndex = (int)tabpage.Tag;
                }

                // Index ends one past the last visible page whose Tag is below the shown page's;
                // e.g. visible Tags 0,2,3 and showing Tag 1 gives index 1, restoring 0,1,2,3. A
                // missing or non-int Tag counts as 0.
                var counter = 1;
                int index = 0;
                foreach (TabPage item in TabPages)
                {

                    int itemid = 0;
                    if (item.Tag != null)
                    {
                        if(item.Tag.GetType()==typeof(int))
                            itemid = (int)item.Tag;
                    }
                    
                    if (pageIndex > itemid)
                        index = counter;
                    counter+=1;
                }

                this.TabPages.Insert(index, tabpage);
            }
            
        }

        public bool TabPageVisible(TabPage tabpage) { return this.TabPages.Contains(tabpage); }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Re-registers all current pages after each added control; the Contains check in
            // AddTabPage keeps registered pages from being renumbered.
            base.OnControlAdded(e);
            foreach (TabPage tp in this.TabPages) 
            {
                AddTabPage(tp);
            }
        }

        public void AddTabPage(TabPage tabpage)
        {
            if (allTabPages == null)
            {
                allTabPages = new List<TabPage>();
            }
            if (!allTabPages.Contains(tabpage))
            {
                // Count is read before Add, so the first page gets Tag 0, the next 1.
                tabpage.Tag = allTabPages.Count();
                allTabPages.Add(tabpage);
            }
        }

        /// <summary>
        /// Produces text such as "0,2,3", the format SetVisiblePages reads.
        /// </summary>
        public string GetVisiblePageIndexes() 
        {
            List<String> ret = new List<string>();
            foreach (TabPage tp in this.TabPages)
            {
                int pageIndex = 0;
                if (tp.Tag != null)
                {
                    if (tp.Tag.GetType() == typeof(int))
                        pageIndex = (int)tp.Tag;
                }
                ret.Add(pageIndex.ToString());
            }
            return String.Join(",", ret);
        }

        public void SetVisiblePages(string tabindex)
        {
            // An empty string leaves every page visible; otherwise pages whose Tag text is absent
            // from the list are hidden.
            if (tabindex != String.Empty)
            {
                var pages = tabindex.Split(',').ToList();
                foreach (TabPage tp in this.TabPages)
                {
                    if (!pages.Contains(tp.Tag.ToString()))
                        HideTabPage(tp);
                }
            }
        }
    }
}
