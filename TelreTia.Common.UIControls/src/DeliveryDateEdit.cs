/*
 * A small modal dialog for picking a delivery date and time. The caller sets DeliveryDate, shows
 * the dialog, and reads DeliveryDate back, which changes only through OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Edits a delivery date with its time; DeliveryDate changes only when OK is pressed
	/// </summary>
	public class DeliveryDateEdit : Form
	{
		private readonly DateTimePicker dtpDeliveryDate;
		/// <summary>
		/// Defaults to the moment the dialog is created when the caller never sets DeliveryDate.
		/// </summary>
		private DateTime m_DeliveryDate = DateTime.Now;

		public DeliveryDateEdit()
		{
			dtpDeliveryDate = new DateTimePicker();
			dtpDeliveryDate.Format = DateTimePickerFormat.Custom;
			// The picker shows the current culture's short date pattern, a space, then its short
			// time pattern.
			dtpDeliveryDate.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
				+ System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
			dtpDeliveryDate.Location = new Point(12, 12);
			dtpDeliveryDate.Width = 200;

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(56, 44);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(137, 44);

			Controls.Add(dtpDeliveryDate);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "Delivery date";
			ClientSize = new Size(224, 78);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public DateTime DeliveryDate
		{
			get { return m_DeliveryDate; }
			set
			{
				m_DeliveryDate = value;
				// A value outside the picker's range is still stored, but the picker keeps its
				// previous value; pressing OK then replaces the stored value with what the picker
				// shows.
				if (value >= dtpDeliveryDate.MinDate && value <= dtpDeliveryDate.MaxDate) dtpDeliveryDate.Value = value;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Cancel never reaches this line, so the stored date changes only on OK.
			m_DeliveryDate = dtpDeliveryDate.Value;
			DialogResult = DialogResult.OK;
		}
	}
}
