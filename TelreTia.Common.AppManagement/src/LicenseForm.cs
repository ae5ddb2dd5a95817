/*
 * Shows a fixed dialog asking for a licence key, prefilled from licence-file text whose
 * ';'-separated third field is the key, plus a register-now checkbox. After ShowDialog the caller
 * reads the trimmed key and the checkbox state from the read-only properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.AppManagement.Properties;

namespace TelreTia.Common.AppManagement
{
	/// <summary>
	/// Asks for the licence key when no licence file is present
	/// </summary>
	public class LicenseForm : Form
	{
		private readonly TextBox txtLicenseKey = new TextBox();
		private readonly CheckBox chkRegisterNow = new CheckBox();
		private string m_LicenseFileContent;

		public LicenseForm()
		{
			Text = Resources.AppRegistration;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(420, 130);

			Label lblKey = new Label { Text = Resources.LicenseKey, Location = new Point(12, 18), AutoSize = true };
			txtLicenseKey.Location = new Point(110, 15);
			txtLicenseKey.Width = 295;
			chkRegisterNow.Text = Resources.AppRegistration;
			chkRegisterNow.Location = new Point(110, 45);
			chkRegisterNow.AutoSize = true;
			// Checked by default, so RegisterNow is true unless the user clears it.
			chkRegisterNow.Checked = true;

			// Each button's DialogResult closes the form with that result; AcceptButton and
			// CancelButton bind Enter and Esc to them.
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(249, 92) };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(330, 92) };
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lblKey, txtLicenseKey, chkRegisterNow, btnOK, btnCancel });
		}

		/// <summary>
		/// Gets/sets the content of the licence file; its third field is the licence key
		/// </summary>
		public string LicenseFileContent
		{
			get { return m_LicenseFileContent; }
			set
			{
				m_LicenseFileContent = value;
				// Null is treated as empty. Text with fewer than three fields leaves the box
				// unchanged, so "a;b" changes nothing while "name;addr; KEY " puts "KEY" in the
				// box.
				string[] fields = (value ?? string.Empty).Split(';');
				if (fields.Length > 2)
					txtLicenseKey.Text = fields[2].Trim();
			}
		}

		public string LicenseKey
		{
			// Read from the text box each time, so edits made in the dialog are included.
			get { return txtLicenseKey.Text.Trim(); }
		}

		public bool RegisterNow
		{
			get { return chkRegisterNow.Checked; }
		}
	}
}
