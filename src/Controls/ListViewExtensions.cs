using System.Windows.Forms;

namespace AIM_Controller.Controls
{
    public static class ListViewExtensions
    {
        /// <summary>
        /// Marks the sorted column's header with ▲ or ▼ and clears the mark from the others.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            foreach (ColumnHeader column in listView.Columns)
            {
                string text = column.Text.TrimEnd(' ', '\u25B2', '\u25BC');
                if (column.Index == columnIndex && order != SortOrder.None)
                    text += order == SortOrder.Ascending ? " \u25B2" : " \u25BC";
                column.Text = text;
            }
        }
    }
}
