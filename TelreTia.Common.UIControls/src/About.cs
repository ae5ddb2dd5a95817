using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Name, version and copyright of the running program
	/// </summary>
	public class About : Form
	{
		public About()
		{
			// GetEntryAssembly returns null when the process has no managed entry point, so this
			// library's own assembly is used instead.
			Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(program, typeof(AssemblyCopyrightAttribute));

			Label lblText = new Label();
			lblText.Dock = DockStyle.Fill;
			lblText.TextAlign = ContentAlignment.MiddleCenter;
			lblText.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion
				+ (copyright == null ? string.Empty : "\r\n" + copyright.Copyright);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Dock = DockStyle.Bottom;
			btnOK.DialogResult = DialogResult.OK;
			Controls.Add(lblText);
			Controls.Add(btnOK);
			// Enter and Esc both press OK, so either key closes the dialog with DialogResult.OK.
			AcceptButton = CancelButton = btnOK;
			ClientSize = new Size(320, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "About";
		}
	}
}
