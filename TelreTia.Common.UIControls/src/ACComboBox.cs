using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A ComboBox that completes what is typed from its items and marks a required selection left empty
	/// </summary>
	public class ACComboBox : ComboBox
	{
		private static readonly Color RequiredColor = Color.MistyRose;

		private Color m_MaskColor = Color.Yellow;
		private Color m_NormalBackColor = SystemColors.Window;
		private bool m_AutoComplete;

		/// <summary>
		/// Raised when the user asks for a new item (Insert key)
		/// </summary>
		public event EventHandler AddNewItem;

		/// <summary>
		/// Gets/sets whether a selection must be made
		/// </summary>
		public bool Required { get; set; }

		/// <summary>
		/// Gets/sets whether typed text is completed from the items
		/// </summary>
		public bool AutoComplete
		{
			get { return m_AutoComplete; }
			set
			{
				m_AutoComplete = value;
				AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
				AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
			}
		}

		/// <summary>
		/// Gets/sets the colour of the box while it has the focus
		/// </summary>
		public Color MaskColor
		{
			get { return m_MaskColor; }
			set { m_MaskColor = value; }
		}

		/// <summary>
		/// Gets/sets the member of the data source items that names their group
		/// </summary>
		public string GroupMember { get; set; }

		/// <summary>
		/// Gets whether a required box has an item selected
		/// </summary>
		[Browsable(false)]
		public bool HasValidSelection
		{
			get { return !Required || SelectedIndex >= 0; }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			m_NormalBackColor = BackColor;
			BackColor = CurrentBackColor;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			BackColor = m_MaskColor;
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			BackColor = CurrentBackColor;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!Focused)
				BackColor = CurrentBackColor;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Insert && AddNewItem != null)
				AddNewItem(this, EventArgs.Empty);
		}

		private Color CurrentBackColor
		{
			get { return HasValidSelection ? m_NormalBackColor : RequiredColor; }
		}
	}

	/// <summary>
	/// An item of an ACComboBox: a value and the text shown for it
	/// </summary>
	public class ACComboBoxItem
	{
		public ACComboBoxItem(object tag, string itemText) : this(tag, itemText, null)
		{
		}

		public ACComboBoxItem(object tag, string itemText, string group)
		{
			Tag = tag;
			ItemText = itemText;
			Group = group;
		}

		public object Tag { get; set; }

		/// <summary>
		/// Gets the item's value (its Tag), the ValueMember the combo boxes bind to
		/// </summary>
		public object ItemValue
		{
			get { return Tag; }
		}

		public string ItemText { get; set; }

		public string Group { get; set; }

		public override string ToString()
		{
			return ItemText;
		}
	}

	/// <summary>
	/// A DataGridView drawn double buffered
	/// </summary>
	public class DataGridViewDoubleBuffered : DataGridView
	{
		public DataGridViewDoubleBuffered()
		{
			DoubleBuffered = true;
			// Mono leaves a cell's text out when its row is lower than the text's line
			RowTemplate.MinimumHeight = Font.Height + 4;
		}
	}

	/// <summary>
	/// A grid combo cell over ACComboBoxItem entries that shows a value as its item's text and reads
	/// the text back as the item's value, as the .NET cell does (Mono's cell shows the value itself
	/// and converts the text, so a choice made in it cannot be committed)
	/// </summary>
	public class ACComboBoxCell : DataGridViewComboBoxCell
	{
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			foreach (object item in (System.Collections.IEnumerable)DataSource)
				if (item is ACComboBoxItem && ((ACComboBoxItem)item).ItemText == formattedValue as string)
					return ((ACComboBoxItem)item).ItemValue;
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}

		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			foreach (object item in (System.Collections.IEnumerable)DataSource)
				if (item is ACComboBoxItem && value != null && Convert.ToString(((ACComboBoxItem)item).ItemValue) == Convert.ToString(value))
					return ((ACComboBoxItem)item).ItemText;
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}
	}

	/// <summary>
	/// A ListView drawn double buffered
	/// </summary>
	public class ListViewDoubleBuffered : ListView
	{
		public ListViewDoubleBuffered()
		{
			DoubleBuffered = true;
		}
	}
}
