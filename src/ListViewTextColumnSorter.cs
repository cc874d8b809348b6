/*
 * Compares two ListView items by the text of the SortColumn cell, ignoring case in the current
 * culture, and negates the result for descending order. With no order set, every pair compares
 * equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Sorts ListView rows by the text of one column, ascending or descending.
    /// </summary>
    public class ListViewTextColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
            {
                return 0;
            }
            int result = string.Compare(cellText(x as ListViewItem), cellText(y as ListViewItem), StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Descending ? -result : result;
        }

        private string cellText(ListViewItem item)
        {
            // A non-item, or a row with too few subitems, counts as empty text, so it sorts first
            // when ascending.
            if (item == null || SortColumn >= item.SubItems.Count)
            {
                return "";
            }
            return item.SubItems[SortColumn].Text;
        }
    }
}
