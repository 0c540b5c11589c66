using System;
using System.Collections;
using System.Windows.Forms;

namespace RALLAREN.Controls
{
    /// <summary>
    /// Sorts ListView items by the text of one column, numbers as numbers.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;
            string a = Text((ListViewItem)x), b = Text((ListViewItem)y);
            double na, nb;
            int result = Double.TryParse(a, out na) && Double.TryParse(b, out nb)
                ? na.CompareTo(nb) : String.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string Text(ListViewItem item)
        {
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : String.Empty;
        }
    }
}
