/*
 * Asks the user, in a small modal form, whether surtax is calculated per order or per invoice. The
 * answer is stored in the given setting's Value. The setting is persisted only when the remember
 * box is ticked. The two option boxes act as mutually exclusive choices, and Ok is enabled only
 * while one of them is checked.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
	internal static class RecalculateSurtaxPopup
	{
		/// <summary>
		/// Returns the same appSetting instance it was given; if the form closes without Ok, Value
		/// is left unchanged.
		/// </summary>
		internal static AppSetting ShowDialog(AppSetting appSetting)
		{
			Form prompt = new Form()
			{
				Width = 400,
				Height = 160,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				Text = "Surtax warning",
				StartPosition = FormStartPosition.CenterScreen,
				BackColor = Color.White
			};
			Label textLabel = new Label() { Left = 5, Top = 5, Width = 380, Height = 60, TextAlign = ContentAlignment.MiddleCenter, Text = "Surtax calculations on orders may differ from surtax on invoice. Calculation by invoice may change past orders' taxes.\n\nPlease select which option you'd like to to apply the surtax to. " };
			// Because the button's DialogResult is OK, ShowDialog returns OK when it is pressed;
			// it starts disabled until an option is chosen.
			Button confirmation = new Button() { Text = "Ok", Left = 300, Width = 75, Top = 95, Enabled = false, DialogResult = DialogResult.OK };
			CheckBox chkOrder = new CheckBox() { Left = 105, Top = 65, Text = "Per Order" };
			CheckBox chkInvoice = new CheckBox() { Left = 210, Top = 65, Text = "Invoice" };
			CheckBox chkRememberChoice = new CheckBox() { Left = 5, Top = 95, Width = 290, Text = "Don't ask again; remember choice." };

			// Click runs after Checked has toggled, so clearing the other box and then testing
			// both leaves Ok enabled exactly when this box has just been checked.
			chkOrder.Click += (sender, e) =>
			{
				chkInvoice.Checked = false;
				if (!chkOrder.Checked && !chkInvoice.Checked) confirmation.Enabled = false;
				else confirmation.Enabled = true;
			};

			chkInvoice.Click += (sender, e) =>
			{
				chkOrder.Checked = false;
				if (!chkOrder.Checked && !chkInvoice.Checked) confirmation.Enabled = false;
				else confirmation.Enabled = true;
			};

			confirmation.Click += (sender, e) =>
			{
				prompt.Close();
			};

			prompt.Controls.Add(chkOrder);
			prompt.Controls.Add(chkInvoice);
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(chkRememberChoice);
			prompt.Controls.Add(textLabel);
			prompt.AcceptButton = confirmation;

			// Closing the form any other way returns a result other than OK, which skips the
			// update.
			if (prompt.ShowDialog() == DialogResult.OK)
			{
				if (chkOrder.Checked) appSetting.Value = "Order";
				if (chkInvoice.Checked) appSetting.Value = "Invoice";
				// Write runs only when the user asks to remember the choice; otherwise the new
				// Value is not written here.
				if (chkRememberChoice.Checked) appSetting.Write();
			}
			return appSetting;
		}
	}
}
