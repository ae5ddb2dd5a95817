/*
 * Both arguments are cast to ListViewItem, so any other object type throws InvalidCastException.
 * The comparison always runs on the column text, and Order decides only its sign.
 */
using System.Collections;
using System.Windows.Forms;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Compares two list view items by the text of the column in SortColumn, in the direction of Order.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// The default constructor compares with the current thread culture, so "abc" and "ABC"
        /// compare equal.
        /// </summary>
        private readonly CaseInsensitiveComparer m_Comparer = new CaseInsensitiveComparer();

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            // An item with too few subitems compares as an empty string. For example, SortColumn 2
            // on an item with two subitems gives "", which sorts before any text when ascending.
            string textX = SortColumn < itemX.SubItems.Count ? itemX.SubItems[SortColumn].Text : string.Empty;
            string textY = SortColumn < itemY.SubItems.Count ? itemY.SubItems[SortColumn].Text : string.Empty;

            int result = m_Comparer.Compare(textX, textY);

            if (Order == SortOrder.Ascending)
                return result;
            if (Order == SortOrder.Descending)
                return -result;
            // With SortOrder.None, the constructor's default, every pair compares equal, so a sort
            // imposes no column order.
            return 0;
        }
    }
}
