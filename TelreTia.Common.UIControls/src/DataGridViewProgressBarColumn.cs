using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A grid column whose cells show their value as a bar against a maximum
	/// </summary>
	public class DataGridViewProgressBarColumn : DataGridViewColumn
	{
		public DataGridViewProgressBarColumn() : base(new DataGridViewProgressBarCell())
		{
		}

		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }
			set
			{
				if (value != null && !(value is DataGridViewProgressBarCell))
					throw new InvalidCastException("The cell template must be a DataGridViewProgressBarCell.");
				base.CellTemplate = value;
			}
		}
	}

	/// <summary>
	/// A grid cell drawn as a bar filled by Value out of Maximum, with the percentage written on it
	/// </summary>
	public class DataGridViewProgressBarCell : DataGridViewTextBoxCell
	{
		private int m_Maximum = 100;

		/// <summary>
		/// Gets/sets the value of a full bar
		/// </summary>
		public int Maximum
		{
			get { return m_Maximum; }
			set { m_Maximum = value; }
		}

		public override Type ValueType
		{
			get { return typeof(int); }
		}

		public override object Clone()
		{
			DataGridViewProgressBarCell cell = (DataGridViewProgressBarCell)base.Clone();
			cell.Maximum = m_Maximum;
			return cell;
		}

		/// <summary>
		/// The share of the maximum the value makes, 0 to 100
		/// </summary>
		internal int Percent(object value)
		{
			if (m_Maximum <= 0 || value == null || value == DBNull.Value) return 0;
			int current;
			try
			{
				current = Convert.ToInt32(value);
			}
			catch (FormatException)
			{
				return 0;
			}
			return Math.Max(0, Math.Min(100, (int)(current * 100L / m_Maximum)));
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
				advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
			if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0) return;

			int percent = Percent(value);
			Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
			if (bar.Width <= 0 || bar.Height <= 0) return;
			using (Brush fill = new SolidBrush(SystemColors.Highlight))
				graphics.FillRectangle(fill, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
			graphics.DrawRectangle(SystemPens.ControlDark, bar.X, bar.Y, bar.Width - 1, bar.Height - 1);
			TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, bar, cellStyle.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
