/*
 * A two-list picker: items move between the left list (lbDisplayed) and the right list
 * (lbSelected) by buttons or double-clicks, and the right list can be reordered. SourceList and
 * TargetList load and read the two lists as strings. Every move, and every reorder made while
 * something is selected, raises OnChange.
 */
namespace AIM_Controller.Controls
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    #endregion

    public partial class ListControl : UserControl
    {
        #region Events
        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it
        /// directly; it is raised with this control as sender.
        /// </summary>
        public EventHandler OnChange;
        #endregion
        #region Contructor
        public ListControl()
        {
            InitializeComponent();
            // Mono scales the children to the font but not the control: let it grow to hold them
            AutoSize = AIM_Controller.Global.Mono;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Reading gives a fresh list of each item's ToString. Writing replaces all items of the
        /// left list in the given order, and the value must not be null because foreach on null
        /// throws.
        /// </summary>
        public List<string> SourceList
        {
            get
            {
                // Get count from the list box
                List<string> results = new List<string>(); 
                for (int i = 0; i < lbDisplayed.Items.Count; i++)
                {
                    results.Add(lbDisplayed.Items[i].ToString());
                }
                return results;

            }
            set
            {
                //Remove the previous items
                lbDisplayed.Items.Clear();

                //Loads list with item
                foreach (string item in value)
                {
                    lbDisplayed.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Same contract as SourceList, for the right list.
        /// </summary>
        public List<string> TargetList
        {
            get
            {
                // Get count from the list box
                List<string> results = new List<string>();
                for (int i = 0; i < lbSelected.Items.Count; i++)
                {
                    results.Add(lbSelected.Items[i].ToString());
                }

                return results;
            }
            set
            {
                //Remove the previous items
                lbSelected.Items.Clear();

                //Loads list with item
                foreach (string item in value)
                {
                    lbSelected.Items.Add(item);
                }
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Empties both lists without raising OnChange.
        /// </summary>
        public void ClearList()
        {
            lbDisplayed.Items.Clear();
            lbSelected.Items.Clear();
        }
        #endregion
        #region EventHandlers
        // MoveRight
        private void btnRight_Click(object sender, EventArgs e)
        {
            MoveItems(lbDisplayed, lbSelected);
        }

        // MoveLeft
        private void btnLeft_Click(object sender, EventArgs e)
        {
            MoveItems(lbSelected, lbDisplayed);
        }

        /// <summary>
        /// Copies the selected items, in index order, to the end of toLB, then removes them from
        /// fromLB one at a time. Each removal takes the first remaining selected index, because
        /// removals shift later indices. Example: with [A,B,C,D] and B and D selected, toLB gets
        /// B,D; removing index 1 leaves [A,C,D] with D at 2, which goes next, leaving [A,C].
        /// OnChange fires even when nothing was selected.
        /// </summary>
        private void MoveItems(ListBox fromLB, ListBox toLB)
        {
            if (fromLB.SelectedIndex > -1)
            {
                foreach (int index in fromLB.SelectedIndices)
                {
                    toLB.Items.Add(fromLB.Items[index]);
                }

                while (fromLB.SelectedItems.Count > 0)
                {
                    fromLB.Items.RemoveAt(fromLB.SelectedIndices[0]);
                }
            }
            if (OnChange != null)
                OnChange(this, new EventArgs());
        }

        /// <summary>
        /// Keeps the items in their order, and raises OnChange even if fromLB was empty.
        /// </summary>
        private void MoveAll(ListBox fromLB, ListBox toLB)
        {
            // Move listbox contents from left to right and clear it
            for (int i = 0; i < fromLB.Items.Count; i++)
            {
                toLB.Items.Add(fromLB.Items[i]);
            }
            fromLB.Items.Clear();
            if (OnChange != null)
                OnChange(this, new EventArgs());
        }

        // MoveRightAll
        private void btnRightAll_Click(object sender, EventArgs e)
        {
            MoveAll(lbDisplayed, lbSelected);
        }

        // MoveLeftAll
        private void btnLeftAll_Click(object sender, EventArgs e)
        {
            MoveAll(lbSelected, lbDisplayed);
        }

        private void lbDisplayed_DoubleClick(object sender, EventArgs e)
        {
            MoveItems(lbDisplayed, lbSelected);
        }

        private void lbSelected_DoubleClick(object sender, EventArgs e)
        {
            MoveItems(lbSelected, lbDisplayed);
        }

        #region Reorder List
        /// <summary>
        /// Moves each selected item up one place, scanning top-down; an item already at index 0
        /// stays. The item is reinserted as its string and reselected at its new index. Example:
        /// with [A,B,C] and B and C selected, B moves to 0, giving [B,A,C], then C moves to 1,
        /// giving [B,C,A]. OnChange fires only if something was selected.
        /// </summary>
        private void ReOrderList(ListBox lb)
        {
            if (lb.SelectedItems.Count > 0)
            {
                for(int i = 0 ; i < lb.Items.Count; i++)
                {
                    if (lb.GetSelected(i))
                    {
                        string temp = lb.Items[i].ToString();
                        int count = lb.Items.Count;
                        if (i > 0)
                        {
                            lb.Items.RemoveAt(i);
                            lb.Items.Insert(i - 1, temp);

                            lb.SetSelected(i - 1, true);
                        }
                    }
                }
                if (OnChange != null)
                    OnChange(this, new EventArgs());
            }
        }
        /// <summary>
        /// Mirror of ReOrderList: scans bottom-up and moves each selected item down one place, and
        /// the last item stays. Example: [A,B,C] with A selected becomes [B,A,C], with A selected
        /// at index 1.
        /// </summary>
        private void ReOrderListDesc(ListBox lb)
        {
            if (lb.SelectedItems.Count > 0)
            {
                for (int i = (lb.Items.Count-1) ; i >= 0; i--)
                {
                    if (lb.GetSelected(i))
                    {
                        string temp = lb.Items[i].ToString();
                        int count = lb.Items.Count;
                        if (i < (count-1))
                        {
                            lb.Items.RemoveAt(i);
                            lb.Items.Insert(i + 1, temp);

                            lb.SetSelected(i + 1, true);
                        }

                    }
                }
                if (OnChange != null)
                    OnChange(this, new EventArgs());
            }
        }
        #endregion
        #region Re-ordering List's EventHandlers
        /// <summary>
        /// Only the right list is reordered by the up and down buttons.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            ReOrderList(lbSelected);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            ReOrderListDesc(lbSelected);
        }
        #endregion
        #endregion
    }
}
