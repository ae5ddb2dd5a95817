namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// An item of a list or combo box: a value and the text shown for it
	/// </summary>
	public class ListItem
	{
		private readonly string m_ItemValue;
		private readonly string m_ItemText;

		public ListItem(string itemValue, string itemText)
		{
			m_ItemValue = itemValue;
			m_ItemText = itemText;
		}

		public string ItemValue
		{
			get { return m_ItemValue; }
		}

		public string ItemText
		{
			get { return m_ItemText; }
		}

		public override string ToString()
		{
			return m_ItemText;
		}
	}
}
