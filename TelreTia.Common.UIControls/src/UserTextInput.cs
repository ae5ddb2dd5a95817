/*
 * Collects multi-line text under a prompt. OK and Cancel close the form through their
 * DialogResult, and the caller presets or reads the text through UserInput.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Asks the user for a text (several lines)
	/// </summary>
	public class UserTextInput : Form
	{
		private readonly TextBox txtInput;

		public UserTextInput(string title, string prompt)
		{
			Label lblPrompt = new Label();
			lblPrompt.Dock = DockStyle.Top;
			lblPrompt.Height = 24;
			lblPrompt.TextAlign = ContentAlignment.MiddleLeft;
			lblPrompt.Text = prompt;

			txtInput = new TextBox();
			txtInput.Dock = DockStyle.Fill;
			txtInput.Multiline = true;
			// Enter inserts a new line; no AcceptButton is set, so Enter never closes the dialog.
			txtInput.AcceptsReturn = true;
			txtInput.ScrollBars = ScrollBars.Vertical;

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Dock = DockStyle.Right;
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Dock = DockStyle.Right;
			Panel pnlButtons = new Panel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 30;
			pnlButtons.Padding = new Padding(3);
			pnlButtons.Controls.Add(btnOK);
			// Both buttons dock right; Cancel, added later, is placed first at the far right, with
			// OK to its left.
			pnlButtons.Controls.Add(btnCancel);

			// Added first so it is docked last and fills the space between the prompt and the
			// buttons.
			Controls.Add(txtInput);
			Controls.Add(lblPrompt);
			Controls.Add(pnlButtons);
			// Esc closes the form with DialogResult.Cancel.
			CancelButton = btnCancel;
			Text = title;
			ClientSize = new Size(320, 180);
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Gets/sets the text entered
		/// </summary>
		public string UserInput
		{
			get { return txtInput.Text; }
			set { txtInput.Text = value; }
		}
	}
}
