using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Sorts list view items by the text of one column (numbers as numbers), ties by a second column,
	/// in the order the list view's Sorting says
	/// </summary>
	public class LvwComparer : IComparer
	{
		private int m_Column;
		private int m_SecondColumn;

		public LvwComparer(int secondColumn, int column)
		{
			m_SecondColumn = secondColumn;
			m_Column = column;
		}

		/// <summary>
		/// Gets/sets the column sorted by
		/// </summary>
		public int Column
		{
			get { return m_Column; }
			set { m_Column = value; }
		}

		public int Compare(object x, object y)
		{
			ListViewItem itemX = (ListViewItem)x;
			ListViewItem itemY = (ListViewItem)y;
			int result = CompareColumn(itemX, itemY, m_Column);
			if (result == 0 && m_SecondColumn != m_Column) result = CompareColumn(itemX, itemY, m_SecondColumn);
			if (itemX.ListView != null && itemX.ListView.Sorting == SortOrder.Descending) result = -result;
			return result;
		}

		private static int CompareColumn(ListViewItem x, ListViewItem y, int column)
		{
			string textX = column < x.SubItems.Count ? x.SubItems[column].Text : string.Empty;
			string textY = column < y.SubItems.Count ? y.SubItems[column].Text : string.Empty;
			decimal numberX, numberY;
			if (decimal.TryParse(textX, NumberStyles.Number, CultureInfo.CurrentCulture, out numberX)
				&& decimal.TryParse(textY, NumberStyles.Number, CultureInfo.CurrentCulture, out numberY))
				return numberX.CompareTo(numberY);
			return string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	/// <summary>
	/// The comparer of the moisture readers list; sorts as LvwComparer
	/// </summary>
	public class LvwComparerMoisture : LvwComparer
	{
		public LvwComparerMoisture(int secondColumn, int column) : base(secondColumn, column)
		{
		}
	}
}
