using System.Windows.Forms;
using RALLAREN.Controls;

namespace AIM_Controller.Controls
{
    public static class ListViewExtensions
    {
        /// <summary>
        /// Marks the sorted column's header with ▲ or ▼ and clears the mark from the others;
        /// the list's column sorter, if it has one, sorts that way.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            ListViewColumnSorter sorter = listView.ListViewItemSorter as ListViewColumnSorter;
            if (sorter != null && (sorter.SortColumn != columnIndex || sorter.Order != order))
            {
                sorter.SortColumn = columnIndex;
                sorter.Order = order;
                listView.Sort();
            }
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
