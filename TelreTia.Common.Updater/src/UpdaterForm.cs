using System;
using System.Windows.Forms;

namespace TelreTia.Common.Updater
{
	/// <summary>
	/// Progress window of the updater: a message, a files progress bar and a Cancel button.
	/// The callers never show it themselves, so the first message shows it; each message is let through to
	/// the screen at once because the callers sleep on this thread between messages.
	/// </summary>
	public partial class UpdaterForm : Form
	{
		public event EventHandler CancelUpdate;

		public UpdaterForm()
		{
			InitializeComponent();
		}

		public void ShowMessage(String message)
		{
			lblMessage.Text = message;
			if (!Visible) Show();
			Application.DoEvents();
		}

		public void SetFilesCount(Int32 count)
		{
			pbFiles.Minimum = 0;
			pbFiles.Maximum = Math.Max(count, 0);
		}

		public void SetFilesProgress(Int32 progress)
		{
			pbFiles.Value = Math.Max(pbFiles.Minimum, Math.Min(progress, pbFiles.Maximum));
		}

		public void RefreshProgressbar()
		{
			pbFiles.Value = pbFiles.Maximum;
			pbFiles.Refresh();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (CancelUpdate != null) CancelUpdate(this, EventArgs.Empty);
		}
	}
}
